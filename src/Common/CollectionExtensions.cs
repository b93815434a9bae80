using System.Collections.Generic;
using System.Linq;

namespace Pro.Common.Collections
{
	/// <summary>
	/// Helpers for collections and values used across the interop layer.
	/// </summary>
	public static class CollectionExtensions
	{
		/// <summary>
		/// Adds each item to the collection. A null item is a dead entry: it is skipped unless
		/// retainDeadEntries is set.
		/// </summary>
		public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items, bool retainDeadEntries = false)
		{
			foreach (var item in items)
			{
				if (item != null || retainDeadEntries)
				{
					collection.Add(item);
				}
			}
		}

		/// <summary>
		/// Removes each item from the collection; items that are not present are ignored.
		/// </summary>
		public static void RemoveRange<T>(this ICollection<T> collection, IEnumerable<T> items)
		{
			foreach (var item in items)
			{
				collection.Remove(item);
			}
		}

		/// <summary>
		/// True when the sequence holds no items.
		/// </summary>
		public static bool Empty<T>(this IEnumerable<T> items)
		{
			return !items.Any();
		}

		/// <summary>
		/// True when the value equals any of the candidates.
		/// </summary>
		public static bool IsAnyOf<T>(this T value, params T[] candidates)
		{
			return candidates.Contains(value);
		}
	}
}
