/*
 * Holds navigation arguments as an ordered list of key/value pairs. The list can be built from a
 * URL-style query string and rendered back to one by ToString. Keys may repeat, and every lookup
 * compares keys ordinally and case-sensitively. Single-value lookups return the earliest match,
 * while GetValues returns all matches. Typed reads convert a stored value by exact type first,
 * then by assignability, then with Convert.ChangeType.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace TALVENOR.Framework.Navigation
{ 
    public class NavigationParameters:          IEnumerable<KeyValuePair<string, object>>
    {
        /// <summary>
        /// Insertion order is kept and nothing is deduplicated, so Add never replaces an existing
        /// key.
        /// </summary>
        private readonly List<KeyValuePair<string, object>> _entries
                            = new List<KeyValuePair<string, object>>();

        public int Count => _entries.Count;

        public IEnumerable<string> Keys => _entries.Select(x => x.Key);

        public NavigationParameters() { }

        /// <summary>
        /// Parses pairs separated by '&amp;'. For example, "?a=1&amp;b=x%20y&amp;c&amp;d=e=f" adds
        /// a="1", b="x y" and d="e=f", while "c" has no '=' and is dropped. Keys and values are
        /// unescaped and stored as strings, and '+' is not turned into a space.
        /// </summary>
        public NavigationParameters(string query)
        {
            if (string.IsNullOrWhiteSpace(query)) return;

            var length = query.Length;
            // Only one leading '?' is skipped; a '?' anywhere else stays part of a key or value.
            var start = length > 0 && query[0] == '?' ? 1 : 0;

            // The inner loop stops on '&' or at the end, and this loop's increment then steps past
            // that '&' to the next pair.
            for (var scan = start; scan < length; scan++)
            {
                //First find the next pair of ?Key=Value&
                var itemStart = scan;
                var valueStart = -1;

                for (; scan < length; scan++)
                {
                    var ch = query[scan];
                    if (ch == '=')
                    {
                        // Only the first '=' splits key from value, so any later '=' characters
                        // remain in the value.
                        if (valueStart < 0)
                            valueStart = scan;
                    }
                    else if (ch == '&')
                    {
                        break;
                    }
                }

                //Now parse out that pair into a value
                string key = null, value;
                if (valueStart >= 0)
                {
                    key = query.Substring(itemStart, valueStart - itemStart);
                    value = query.Substring(valueStart + 1, scan - valueStart - 1);
                }
                else
                {
                    value = query.Substring(itemStart, scan - itemStart);
                }

                // Segments with no '=' are skipped. "=v" still adds an empty key, and "a=" adds an
                // empty value.
                if (key != null)
                    Add(Uri.UnescapeDataString(key), Uri.UnescapeDataString(value));
            }
        }

        #region IEnumerable

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() => _entries.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        #endregion IEnumerable

        #region Indexers

        /// <summary>
        /// Read-only. Returns the earliest matching value, or null both when the key is missing and
        /// when its stored value is null.
        /// </summary>
        public object this[string key]
        {
            get
            {
                foreach (var entry in _entries)
                {
                    if (string.Compare(entry.Key, key, StringComparison.Ordinal) == 0)
                        return entry.Value;
                }

                return null;
            }
        }

        #endregion Indexers

        #region Methods

        public void Add(string key, object value)
        {
            _entries.Add(new KeyValuePair<string, object>(key, value));
        }

        public bool ContainsKey(string key)
        {
            foreach (var entry in _entries)
            {
                if (string.Compare(entry.Key, key, StringComparison.Ordinal) == 0)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// A missing key or a null value gives default(T). Otherwise conversion applies: a parsed
        /// "5" read as int goes through Convert.ChangeType and yields 5, while "abc" read as int
        /// throws.
        /// </summary>
        public T GetValue<T>(string key)
        {
            foreach (var entry in _entries)
            {
                if (string.Compare(entry.Key, key, StringComparison.Ordinal) == 0)
                {
                    // Can't cast null to generics.. so they are special
                    if (entry.Value == null)
                        return default(T);
                    else if (entry.Value.GetType() == typeof(T))
                        return (T)entry.Value;
                    else if (typeof(T).GetTypeInfo().IsAssignableFrom(entry.Value.GetType().GetTypeInfo()))
                        return (T)entry.Value;
                    else
                        return (T)Convert.ChangeType(entry.Value, typeof(T));
                }
            }
            return default(T);
        }

        /// <summary>
        /// Returns true whenever the key exists, even if the stored value is null; conversion
        /// errors are thrown rather than reported as false.
        /// </summary>
        public bool TryGetValue<T>(string key, out T value)
        {
            foreach (var entry in _entries)
            {
                if (string.Compare(entry.Key, key, StringComparison.Ordinal) == 0)
                {
                    // Can't cast null to generics.. so they are special
                    if (entry.Value == null)
                        value = default(T);
                    else if (entry.Value.GetType() == typeof(T))
                        value = (T)entry.Value;
                    else if (typeof(T).GetTypeInfo().IsAssignableFrom(entry.Value.GetType().GetTypeInfo()))
                        value = (T)entry.Value;
                    else
                        value = (T)Convert.ChangeType(entry.Value, typeof(T));
                    return true;
                }
            }
            value = default(T);
            return false;
        }

        /// <summary>
        /// Unlike the bool overload, a missing key and a null value both give default(T). When
        /// nothing matches, FirstOrDefault yields a default pair whose Value is null.
        /// </summary>
        public T TryGetValue<T>(string key)
        {
            var value = _entries.FirstOrDefault(kv => string.Compare(kv.Key, key, StringComparison.Ordinal) == 0);
            if (value.Value != null)
            {
                // Can't cast null to generics.. so they are special
                if (value.Value.GetType() == typeof(T))
                    return (T)value.Value;
                if (typeof(T).GetTypeInfo().IsAssignableFrom(value.Value.GetType().GetTypeInfo()))
                    return (T)value.Value;

                return (T)Convert.ChangeType(value.Value, typeof(T));
            }
            return default(T);
        }

        /// <summary>
        /// Collects every matching value in insertion order, converting each one the same way
        /// GetValue does; no match gives an empty sequence.
        /// </summary>
        public IEnumerable<T> GetValues<T>(string key)
        {
            var values = new List<T>();
            foreach (var entry in _entries)
            {
                if (string.Compare(entry.Key, key, StringComparison.Ordinal) == 0)
                {
                    if (entry.Value == null)
                        values.Add(default(T));
                    else if (entry.Value.GetType() == typeof(T))
                        values.Add((T)entry.Value);
                    else if (typeof(T).GetTypeInfo().IsAssignableFrom(entry.Value.GetType().GetTypeInfo()))
                        values.Add((T)entry.Value);
                    else
                        values.Add((T)Convert.ChangeType(entry.Value, typeof(T)));
                }
            }
            return values.AsEnumerable();
        }

        /// <summary>
        /// Escapes each key and value. For example, Add("q", "a b") then Add("n", 3) renders
        /// "?q=a%20b&amp;n=3", and no entries gives an empty string. Parsing that result back
        /// yields the same keys, with string values.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();

            if (_entries.Count > 0)
            {
                sb.Append('?');
                bool first = true;
                foreach (var entry in _entries)
                {
                    if (!first)
                        sb.Append('&');
                    else
                        first = false;
                    sb.Append(Uri.EscapeDataString(entry.Key));
                    sb.Append('=');
                    sb.Append(Uri.EscapeDataString(entry.Value.ToString()));
                }
            }

            return sb.ToString();
        }

        #endregion Methods
    }
}
