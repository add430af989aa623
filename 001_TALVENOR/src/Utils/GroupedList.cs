/*
 * A List of items tagged with a Key that only the constructor sets; the empty constructor leaves
 * Key at its default.
 */
using System.Collections.Generic;

namespace TALVENOR.Utils
{
    public class GroupedList<K, T> : List<T>
    {

        public K Key { get; private set; }

        public GroupedList(K key, IEnumerable<T> items)
            : base(items)
        {
            Key = key;
        }

        public GroupedList()
        { }
    }
}
