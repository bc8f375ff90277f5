/*
 * Provides a capped FIFO sequence backed by a linked list that drops its oldest item once an
 * append exceeds the cap. It also provides a rank-id to localized-name lookup that returns an
 * empty string for unknown ids instead of throwing.
 */
using System.Collections;
using System.Collections.Generic;

namespace Vellezo.Dorvevan.Common.Collections
{
    public class LimitedSizeChain<T> : IEnumerable<T>
    {
        private readonly int maxSize;
        private LinkedList<T> innerList;

        public LimitedSizeChain(int maxSize)
        {
            innerList = new LinkedList<T>();
            this.maxSize = maxSize;
        }

        /// <summary>
        /// The item is added first and trimmed afterwards. With maxSize 3, appending a, b, c, d
        /// leaves b, c, d. With maxSize 0 or less, each item is removed at once, so the chain stays
        /// empty.
        /// </summary>
        public void Append(T item)
        {
            innerList.AddLast(item);
            if (innerList.Count > maxSize)
                innerList.RemoveFirst();
        }

        public void Clear()
        {
            innerList.Clear();
        }

        /// <summary>
        /// Enumerates from oldest to newest. Appending during enumeration invalidates the
        /// LinkedList enumerator.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            return innerList.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
namespace Vellezo.Dorvevan.Common.Collections
{
    using System.Collections.Generic;

    public class LocalizedRanksDictionary
    {
        private Dictionary<int, string> rankLocalizedNames;

        public LocalizedRanksDictionary(Dictionary<int, string> rankLocalizedNames)
        {
            this.rankLocalizedNames = rankLocalizedNames;
        }

        /// <summary>
        /// An unknown id yields string.Empty, so callers get a blank name instead of an exception.
        /// </summary>
        public string RetrieveLocalizedName(int rankId)
        {
            if (rankLocalizedNames.ContainsKey(rankId))
            {
                return rankLocalizedNames[rankId];
            }
            return string.Empty;
        }
    }
}
