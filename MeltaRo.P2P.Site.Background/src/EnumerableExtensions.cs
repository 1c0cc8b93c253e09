using System;
using System.Collections.Generic;

namespace MeltaRo.P2P.Site.Background
{
    /// <summary>
    /// 集合扩展
    /// </summary>
    public static class EnumerableExtensions
    {
        /// <summary>
        /// 按键去重，保留每个键第一次出现的元素
        /// </summary>
        public static IEnumerable<T> Distinct<T, TKey>(this IEnumerable<T> source, Func<T, TKey> keySelector)
        {
            // A new set is made for each enumeration. Keys compare by TKey's default equality, and
            // a null key counts as one key.
            var seen = new HashSet<TKey>();
            foreach (var item in source)
            {
                // Add returns false for a key already seen, so later items with that key are
                // dropped.
                if (seen.Add(keySelector(item)))
                {
                    yield return item;
                }
            }
        }
    }
}
