using System;

namespace DrabeLix.Common.Utils
{
	/// <summary>
	/// Turns a past time into a phrase prefixed with text, such as "Seen 5 minutes ago", measured
	/// against local DateTime.Now.
	/// </summary>
	public static class DateTimeHelper
	{
		public static string GetPrettyDate(DateTime dateTime, string text)
		{
			TimeSpan timeSpan = DateTime.Now.Subtract(dateTime);
			int days = (int)timeSpan.TotalDays;
			int seconds = (int)timeSpan.TotalSeconds;

			// Days is truncated toward zero, so a time under one day in the future still gives
			// days 0 and a negative seconds count, which falls into "just now". Further future
			// times and ages of 31 days or more give "Never" plus the lower-cased text.
			if (days < 0 || days >= 31)
			{
				return string.Format("Never {0}", text.ToLower());
			}

			if (days == 0)
			{
				if (seconds < 60)
				{
					return string.Format("{0} just now", text);
				}

				if (seconds < 120)
				{
					return string.Format("{0} 1 minute ago", text);
				}

				if (seconds < 60 * 60)
				{
					// For example, 150 seconds gives Floor(2.5) = 2 minutes.
					return string.Format("{0} {1} minutes ago", text, Math.Floor((double)seconds / 60));
				}

				if (seconds < 120 * 60)
				{
					return string.Format("{0} 1 hour ago", text);
				}

				if (seconds < 24 * 60 * 60)
				{
					return string.Format("{0} {1} hours ago", text, Math.Floor((double)seconds / 3600));
				}
			}

			if (days == 1)
			{
				return string.Format("{0} yesterday", text);
			}

			if (days < 7)
			{
				return string.Format("{0} {1} days ago", text, days);
			}

			if (days < 31)
			{
				// Weeks round up, so 8 days gives Ceiling(8 / 7) = 2 weeks.
				return string.Format("{0} {1} weeks ago", text, Math.Ceiling((double)days / 7));
			}

			return string.Format("Never {0}", text.ToLower());
		}

	}
}
