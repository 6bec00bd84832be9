/*
 * Static helpers for treating List<T> as a value: ordered element equality, a matching hash code,
 * and a clamped sub-range copy.
 */
using System;
using System.Collections.Generic;

namespace DrabeLix.Common.Utils
{
	public static class ListHelper<T>
	{
		public static bool Equals(List<T> listA, List<T> listB)
		{
			if (ReferenceEquals(listA, listB))
			{
				return true;
			}

			if (listA == null || listB == null)
			{
				return false;
			}

			if (listA.Count != listB.Count)
			{
				return false;
			}

			for (int i = 0; i < listA.Count; i++)
			{
				// The static object.Equals is the one applied here, so two null items count as
				// equal.
				if (!Equals(listA[i], listB[i]))
				{
					return false;
				}
			}

			return true;
		}

		public static int GetHashCode(List<T> list)
		{
			var hashCode = 0;
			foreach (var item in list)
			{
				// For example, ints [1, 2] give 29 * 1 + 2 = 31. Overflow wraps in the default
				// unchecked context.
				hashCode = (29 * hashCode) + (item != null ? item.GetHashCode() : 0);
			}

			return hashCode;
		}

		public static List<T> GetRange(List<T> source, int index, int count)
		{
			List<T> range;
			// The count is clamped to what remains. For example, 10 items, index 8 and count 5
			// return 2 items. An index past the end, or a count of zero or less, returns an empty
			// list.
			if (index < source.Count && count > 0)
			{
				int countToCopy = Math.Min(count, source.Count - index);
				range = source.GetRange(index, countToCopy);
			}
			else
			{
				range = new List<T>();
			}

			return range;
		}
	}
}
