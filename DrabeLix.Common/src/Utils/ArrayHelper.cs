/*
 * Static helpers that compare lists item by item in order, check whether one list ends with
 * another, and build a combined hash code from an array. The two equality methods first check for
 * the same reference and for nulls, then compare counts, then compare items.
 */
using System.Collections;
using System.Collections.Generic;
using System;

namespace DrabeLix.Common.Utils
{
    public static class ArrayHelper
    {
        /// <summary>
        /// Compares items in order. Int64 values within Int32 range are narrowed first, so a long and an int
        /// holding the same number compare equal.
        /// </summary>
        public static bool Equals(IList arrayA, IList arrayB)
        {
            if (arrayA == arrayB) return true;
            if (arrayA == null || arrayB == null) return false;
            if (arrayA.Count != arrayB.Count) return false;

            for (int i = 0; i < arrayA.Count; i++)
            {
                object a = arrayA[i];
                object b = arrayB[i];

                if (a is Int64 && (long)a >= int.MinValue && (long)a <= int.MaxValue)
                {
                    // Only longs inside int range are narrowed, as Convert.ToInt32 would throw otherwise.
                    a = Convert.ToInt32(a);
                }

                if (b is Int64 && (long)b >= int.MinValue && (long)b <= int.MaxValue)
                {
                    b = Convert.ToInt32(b);
                }

                // After narrowing, a decimal and a double are compared as doubles, so 0.5m and
                // 0.5d count as equal. Every other pair goes to object.Equals, which treats two
                // nulls as equal and treats an int 5 and a short 5 as unequal.
                if (a is decimal && b is double || a is double && b is decimal)
                {
                    if (Convert.ToDouble(a) != Convert.ToDouble(b))
                    {
                        return false;
                    }
                }
                else
                {
                    if (!object.Equals(a, b)) return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Does the same order-sensitive check as Equals, but uses plain object.Equals with no
        /// numeric narrowing.
        /// </summary>
        public static bool AreEqual<T>(IList<T> arrayA, IList<T> arrayB)
        {
            if (arrayA == arrayB) return true;
            if (arrayA == null || arrayB == null) return false;
            if (arrayA.Count != arrayB.Count) return false;

            for (int i = 0; i < arrayA.Count; i++)
            {
                if (!object.Equals(arrayA[i], arrayB[i])) return false;
            }

            return true;
        }

        public static bool EndsWith<T>(IList<T> array, IList<T> value)
        {
            if (array == null)
                throw new ArgumentNullException("array");
            if (value == null)
                throw new ArgumentNullException("value");

            if (array.Count < value.Count)
                return false;

            // j starts at the first item of the tail. For array [1,2,3] and value [2,3], j begins
            // at 1 and pairs 2 with 2, then 3 with 3. An empty value returns true.
            var j = array.Count - value.Count;
            var i = 0;
            while (j < array.Count)
            {
                if (!Equals(array[j], value[i]))
                    return false;
                j++;
                i++;
            }

            return true;
        }

        public static int GetHashCode(object[] items)
        {
            int hash = 0;
            foreach (var item in items)
            {
                // The running hash is multiplied by 29 before each item's hash is added, so order
                // matters. Null items add 0, and items hashing to 1 then 2 give 29*1+2 = 31.
                hash = 29 * hash + (item != null ? item.GetHashCode() : 0);
            }
            return hash;
        }
    }
}
