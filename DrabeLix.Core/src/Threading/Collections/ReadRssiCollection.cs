/*
 * Holds RSSI reads and returns those that fall within a window counted back from the most recent
 * read. Optionally, the same call prunes the items outside that window, all under the base class
 * lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrabeLix.Common.Entities;

namespace DrabeLix.Core.Threading.Collections
{
	public class ReadRssiCollection : BaseThreadSafeCollection<RssiItem>
	{
		public List<RssiItem> GetItemsFromLastReadInSeconds(bool cleanHistory, int readDeltaMs, int maxTimeoutWithoutReadSec)
		{
			var ret = new List<RssiItem>();
			lock (LockObject)
			{
				if (Items.Count > 0)
				{
					DateTime lastReadTime = DateTime.MinValue;
					// The last item is treated as the newest read; the window is measured back
					// from its time.
					var lastItem = Items.Last();
					if (lastItem != null)
					{
						lastReadTime = lastItem.ReadTimeUtc;
					}

					// if more then N seconds from last read - clean and return empty collection
					if ((DateTime.UtcNow - lastReadTime).TotalSeconds > maxTimeoutWithoutReadSec)
					{
						if (cleanHistory)
						{
							Items.Clear();
						}
					}
					else
					{
						// Walking backwards keeps the indices still to be visited valid after
						// RemoveAt, and fills ret newest-first.
						for (int i = Items.Count - 1; i >= 0; i--)
						{
							if ((lastReadTime - Items[i].ReadTimeUtc).TotalSeconds <= readDeltaMs)
							{
								ret.Add(Items[i]);
							}
							else
							{
								if (cleanHistory)
								{
									Items.RemoveAt(i);
								}
							}
						}
					}
				}
			}
			return ret;
		}
	}
}
