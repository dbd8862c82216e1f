/*
 * Holds the display data for one item-list entry and fills it from a ResponseItem through a
 * hand-written enumerator. LoadItemStream returns an ItemLoader. On its first MoveNext, the loader
 * sets the title, subtitle, description and label from the request and the item's master record.
 * It then starts a sprite load whose callback stores the item id and icon on the entry. ItemId is
 * set only by that callback, so FetchItemById passes zero to SpriteLoader.ReleaseResource2 until
 * the callback has run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public class ItemListEntry
{
	public void FetchItemById()
	{
		SpriteLoader.ReleaseResource2(this.ItemId);
	}
	public string Description
	{
		get
		{
			return this.description;
		}
		private set
		{
			this.description = value;
		}
	}
	public ulong ItemId
	{
		get
		{
			return this.itemId;
		}
		private set
		{
			this.itemId = value;
		}
	}
	public string Subtitle
	{
		get
		{
			return this.subtitle;
		}
		private set
		{
			this.subtitle = value;
		}
	}
	public string Title
	{
		get
		{
			return this.title;
		}
		private set
		{
			this.title = value;
		}
	}
	public string Label
	{
		get
		{
			return this.label;
		}
		private set
		{
			this.label = value;
		}
	}
	/// <summary>
	/// Nothing is loaded here; the work happens only when the caller drives the returned enumerator
	/// with MoveNext.
	/// </summary>
	public System.Collections.IEnumerator LoadItemStream(ResponseItem request)
	{
		return new ItemListEntry.ItemLoader
		{
			request = request,
			owner = this
		};
	}
	public Sprite Icon
	{
		get
		{
			return this.icon;
		}
		private set
		{
			this.icon = value;
		}
	}
	private const string DateLimitTextKey = "option_itemlist_date_limit";
	private const string CrossTextKey = "option_itemlist_cross";
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string title;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string subtitle;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string description;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string label;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private Sprite icon;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private ulong itemId;
	private sealed class ItemLoader : IDisposable, System.Collections.Generic.IEnumerator<object>, System.Collections.IEnumerator
	{
		internal ResponseItem request;
		internal ItemMaster itemMaster;
		internal ItemListEntry owner;
		internal object current;
		internal bool disposed;
		internal int state;
		object System.Collections.Generic.IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return this.current;
			}
		}
		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
		/// <summary>
		/// Runs as the sprite-load callback and is the only place ItemId and Icon are assigned.
		/// </summary>
		internal void ApplyItemKeyAndIconDirect(ulong itemId, AssetHandle handle, Sprite sprite)
		{
			this.owner.ItemId = itemId;
			this.owner.Icon = sprite;
		}
		[DebuggerHidden]
		public ItemLoader()
		{
		}
		public bool MoveNext()
		{
			// Setting state to -1 before the switch makes any later or re-entrant call fall
			// through and return false.
			uint currentState = (uint)this.state;
			this.state = -1;
			switch (currentState)
			{
			case 0U:
				this.owner.Title = this.request.ItemId.ToString();
				this.itemMaster = MasterDataTable<ItemMaster>.GetRecord(this.request.ItemId.ToString());
				this.owner.Subtitle = this.itemMaster.ItemName + TextCatalog.GetText(ItemListEntry.CrossTextKey, string.Empty) + this.request.Title;
				this.owner.Description = this.itemMaster.ItemDescription;
				// The localized text is used as a format string, with TimeColor as argument 0 and
				// TimeLimit as argument 1.
				this.owner.Label = string.Format(TextCatalog.GetText(ItemListEntry.DateLimitTextKey, string.Empty), this.request.TimeColor, this.request.TimeLimit);
				// Whatever LoadItemSprite returns is exposed as Current, and the icon arrives
				// later through the callback.
				this.current = SpriteLoader.LoadItemSprite(this.request.ItemId, new Action<ulong, AssetHandle, Sprite>(this.ApplyItemKeyAndIconDirect));
				// If Dispose ran during the load call, state stays -1 and the next MoveNext ends
				// the sequence.
				if (!this.disposed)
				{
					this.state = 1;
				}
				return true;
			// The second MoveNext returns false.
			case 1U:
				this.state = -1;
				break;
			}
			return false;
		}
		object System.Collections.IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return this.current;
			}
		}
		[DebuggerHidden]
		public void Dispose()
		{
			this.disposed = true;
			this.state = -1;
		}
	}
}
