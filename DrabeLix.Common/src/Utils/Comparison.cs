/*
 * Compares two strings case-sensitively, treating null and empty as the same value.
 */
using System;

namespace DrabeLix.Common.Utils
{
    public static class Comparison
    {
        public static bool AreEqual(string a, string b)
        {
            if (String.IsNullOrEmpty(a))
                return String.IsNullOrEmpty(b);

            return String.Equals(a, b);
        }
    }
}
