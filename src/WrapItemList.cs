/*
 * Keeps a pool of child objects for one page of a list and reuses them across Init calls;
 * ResetInit destroys the pool and builds it again from the prefab.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WrapItemList : MonoBehaviour
{
	public List<GameObject> Items
	{
		get
		{
			return this.items;
		}
	}

	public void Init(GameObject prefab, int count, int page, Action<int, GameObject> onItem = null)
	{
		this.Show();
		for (int i = 0; i < count; i++)
		{
			GameObject gameObject;
			// New objects are made only past the pool's current size. Existing ones are reused,
			// and any beyond count are left unchanged.
			if (this.items.Count <= i)
			{
				gameObject = UnityEngine.Object.Instantiate<GameObject>(prefab, base.transform, false);
				this.items.Add(gameObject);
			}
			else
			{
				gameObject = this.items[i];
			}
			MenuButtonContents component = gameObject.GetComponent<MenuButtonContents>();
			if (component != null)
			{
				component.buttonNum = page;
			}
			if (onItem != null)
			{
				// Gives a global index, e.g. count 5, page 2, i 0 gives 10.
				onItem(i + count * page, gameObject);
			}
		}
	}

	public void Show()
	{
		base.gameObject.SetActive(true);
	}

	public void ResetInit(GameObject prefab, int count, int page, Action<int, GameObject> onItem = null)
	{
		for (int i = 0; i < this.items.Count; i++)
		{
			UnityEngine.Object.Destroy(this.items[i]);
		}
		this.items.Clear();
		this.items = new List<GameObject>();
		this.Init(prefab, count, page, onItem);
	}

	public void Hide()
	{
		base.gameObject.SetActive(false);
	}

	private List<GameObject> items = new List<GameObject>();
}
