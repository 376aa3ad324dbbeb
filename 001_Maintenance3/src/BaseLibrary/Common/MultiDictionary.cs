/*
 * Maps each key to a list of values: Add creates the list on a key's first use, then appends,
 * keeping duplicates.
 */
using System.Collections.Generic;

namespace BaseLibrary.Common
{
    public class MultiDictionary<TKey, TValue> : Dictionary<TKey, List<TValue>>
    {
        public void Add(TKey key, TValue value)
        {
            List<TValue> values;
            if (!this.TryGetValue(key, out values))
            {
                values = new List<TValue>();
                this.Add(key, values);
            }

            values.Add(value);
        }
    }
}
