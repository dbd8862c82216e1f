/*
 * Adds each item made by the supplied factory to itself, and hands back an existing item whenever
 * the reuse predicate accepts it.
 */
using System;
using System.Collections.ObjectModel;

public class PooledCollection<T> : Collection<T>
{
	public void Prefill(int count)
	{
		for (int i = 0; i < count; i++)
			CreateItem ();
	}

	public PooledCollection (Func<T> createFunc, Func<T, bool> canReuse, int initialCount)
	{
		m_CreateFunc = createFunc;
		m_CanReuse = canReuse;

		Prefill (initialCount);
	}

	public T FindOrCreate()
	{
		for (var i = 0; i < Count; i++)
		{
			// The first match in insertion order wins; with no match, a new item is created and
			// added.
			if (m_CanReuse (this[i]))
				return this[i];
		}
		return CreateItem ();
	}

	private T CreateItem()
	{
		var item = m_CreateFunc();
		Add(item);
		return item;
	}

	private Func<T> m_CreateFunc;
	private Func<T, bool> m_CanReuse;
}
