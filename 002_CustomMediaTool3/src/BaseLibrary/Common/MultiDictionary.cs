/*
 * Maps each key to a list of values. Add creates the key's list on first use, and repeated values
 * are all kept.
 */
using System.Collections.Generic;

namespace BaseLibrary.Common
{
    public class MultiDictionary<TKey, TValue> : Dictionary<TKey, List<TValue>>
    {
        public void Add(TKey key, TValue value)
        {
            List<TValue> values;
            if (TryGetValue(key, out values) == false)
            {
                values = new List<TValue>();
                Add(key, values);
            }
            values.Add(value);
        }
    }
}
