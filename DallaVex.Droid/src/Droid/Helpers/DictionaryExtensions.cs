// The dictionary ForEach that UrbanshipCustomEvent and OracleDMPAndroid call (List<T>.ForEach has no dictionary
// counterpart in .NET): runs the action on each key/value pair in enumeration order.
using System;
using System.Collections.Generic;

namespace DallaVex.Droid
{
    public static class DictionaryExtensions
    {
        public static void ForEach<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, Action<KeyValuePair<TKey, TValue>> action)
        {
            foreach (var pair in dictionary)
            {
                action(pair);
            }
        }
    }
}
