/*
 * Wraps a string-keyed dictionary of loosely typed values with upsert and typed read helpers. The
 * typed getters do not throw for a missing key or a null value; they return 0, string.Empty, 0m,
 * false or DateTime.MinValue instead.
 */
using System.Collections.Generic;
using System.Linq;
using System;

namespace DrabeLix.Common.Configuration
{
    public class InstanceState
    {
        private readonly Dictionary<string, object> values;

        public InstanceState()
        {
            values = new Dictionary<string, object>();
        }

        /// <summary>
        /// Uses the given dictionary itself, not a copy, so later changes through either reference
        /// are seen by both; GetItems likewise returns the live dictionary.
        /// </summary>
        public InstanceState(Dictionary<string, object> objects)
        {
            values = objects;
        }

        public bool ContainsKey(string key)
        {
            return values.ContainsKey(key);
        }

        public bool HasValues()
        {
            return values.Any();
        }

        public Dictionary<string, object> GetItems()
        {
            return values;
        }

        /// <summary>
        /// Adding an existing key overwrites its value instead of throwing, as Dictionary.Add
        /// would.
        /// </summary>
        public void Add(string key, object value)
        {
            if (values.ContainsKey(key))
            {
                values[key] = value;   
                return;
            }
            values.Add(key, value);
        }

        public object Get(string key)
        {
            if (!values.ContainsKey(key))
            {
                return null;
            }
            return values[key];
        }

        /// <summary>
        /// Conversion goes through Convert.ToInt32, so a stored string "42" or 42L gives 42, while
        /// text such as "abc" throws FormatException.
        /// </summary>
        public int GetInt(string key)
        {
            if (!values.ContainsKey(key))
            {
                return 0;
            }
            var value = values[key];
            return value != null ? Convert.ToInt32(value) : 0;
        }

        public string GetString(string key)
        {
            if (!values.ContainsKey(key))
            {
                return string.Empty;
            }
            var value = values[key];
            return value != null ? Convert.ToString(value) : string.Empty;
        }

        public decimal GetDecimal(string key)
        {
            if (!values.ContainsKey(key))
            {
                return 0;
            }
            var value = values[key];
            return value != null ? Convert.ToDecimal(value) : 0;
        }

        public bool GetBoolean(string key)
        {
            if (!values.ContainsKey(key))
            {
                return false;
            }
            var value = values[key];
            // A null value counts as false; otherwise Convert.ToBoolean applies, so the string
            // "True" gives true.
            return value != null && Convert.ToBoolean(value);
        }

        public DateTime GetToDateTime(string key)
        {
            if (!values.ContainsKey(key))
            {
                return DateTime.MinValue;
            }
            var value = values[key];
            if (value != null)
            {
                return Convert.ToDateTime(value);
            }
            return DateTime.MinValue;
        }
    }
}
