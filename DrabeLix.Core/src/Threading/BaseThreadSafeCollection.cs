/*
 * Wraps a list so that every read and write happens under one lock. Derived classes reach Items
 * and LockObject directly to make compound operations atomic.
 */
using System.Collections.Generic;

namespace DrabeLix.Core.Threading
{
	public class BaseThreadSafeCollection<T>
		where T : class
	{
		protected readonly List<T> Items = new List<T>();
		protected readonly object LockObject = new object();

		public int Count
		{
			get
			{
				lock (LockObject)
				{
					return Items.Count;
				}
			}
		}

		public IList<T> GetItems()
		{
			lock (LockObject)
			{
				// Returns a copy, so callers can iterate while other threads change the
				// collection.
				return new List<T>(Items);
			}
		}

		public void Add(T entity)
		{
			if (entity == null)
			{
				throw new System.ArgumentNullException("entity");
			}

			lock (LockObject)
			{
				Items.Add(entity);
			}
		}

		public void AddRange(System.Collections.Generic.List<T> entity)
		{
			if (entity == null)
			{
				throw new System.ArgumentNullException("entity");
			}

			lock (LockObject)
			{
				Items.AddRange(entity);
			}
		}

		public void Clear()
		{
			lock (LockObject)
			{
				Items.Clear();
			}
		}

		/// <summary>
		/// Removes the first equal item only; null and missing items are accepted without error.
		/// </summary>
		public void Remove(T entity)
		{
			lock (LockObject)
			{
				Items.Remove(entity);
			}
		}
	}
}
