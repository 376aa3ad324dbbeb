using System.Collections.Generic;

namespace BaseLibrary.Common
{
    /// <summary>
    /// Each key maps to a list of values; adding a value for an existing key appends to that key's
    /// list rather than throwing.
    /// </summary>
    public class MultiDictionary<TKey, TValue> : Dictionary<TKey, List<TValue>>
    {
        public void Add(TKey key, TValue value)
        {
            List<TValue> _value;
            if (TryGetValue(key, out _value) == false)
            {
                _value = new List<TValue>();
                Add(key, _value);
            }
            _value.Add(value);
        }
    }
}
