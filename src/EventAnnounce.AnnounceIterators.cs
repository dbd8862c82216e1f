/*
 * Two hand-written coroutine enumerators for EventAnnounce. AnnounceCoroutine2 loads the
 * announcement's background sprite and shows it on the back image. It then renders a half-size
 * blurred copy into the blur image and waits one frame, yielding each nested coroutine so the
 * caller pauses between steps. AnimationFlowIterator yields a single AnimationFlow call for
 * FlowIndex and then ends. Both keep their progress in State, and Dispose ends iteration.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Collections.Generic;

public partial class EventAnnounce : BaseMenu
{
	private sealed partial class AnnounceCoroutine2 : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
	{
		object System.Collections.IEnumerator.Current
		{
			[System.Diagnostics.DebuggerHiddenAttribute]
			get {
				return Current;
			}
		}

		object System.Collections.Generic.IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHiddenAttribute]
			get {
				return Current;
			}
		}

		public bool MoveNext()
		{
			uint state = ( uint )State;
			// State is cleared before dispatch so that a disposed run, which never stores the next
			// state, returns false on the following call.
			State = -1;
			switch( state ) {
				case 0:
					Callbacks = new AnnounceLoopIndex();
					Callbacks.Owner = this;
					// Image stays null until ApplyBackImage09 runs, and step 1 reads it once the
					// loader coroutine has finished.
					Callbacks.Image = null;
					Current = Announce.StartCoroutine( SpriteLoader.KKPPCMEGOEH( Announce.m_DataAnnounce.BgImageName, new System.Action<ulong, AssetHandle, UnityEngine.Sprite>( Callbacks.ApplyBackImage09 ) ) );
					if( !Disposing ) {
						State = 1;
					}
					return true;
				case 1:
					SpriteExtensions.SetSprite( Announce.m_BushoStandBlurBaseImg, Callbacks.Image, false );
					// The blur is rendered at half the default render-texture width and height,
					// and its callback assigns the result to the blur image.
					Current = RenderTextureCreate.CreateRenderTextureCoroutine( Announce.m_BushoStandBlurBaseImg.gameObject, new System.Action<RenderTexture, GameObject, Vector2>( Callbacks.ApplyBackBlur16 ), true, null, true, 1, RENDER_TEXTURE_DEF_SIZE_X / 2, RENDER_TEXTURE_DEF_SIZE_Y / 2 );
					if( !Disposing ) {
						State = 2;
					}
					return true;
				case 2:
					// Yielding null waits one frame before the final step ends iteration.
					Current = null;
					if( !Disposing ) {
						State = 3;
					}
					return true;
				case 3:
					State = -1;
					break;
			}
			return false;
		}

		[System.Diagnostics.DebuggerHiddenAttribute]
		public void Reset()
		{
			// Iteration cannot be restarted; a new instance is needed to run the sequence again.
			throw new System.NotSupportedException();
		}

		[System.Diagnostics.DebuggerHiddenAttribute]
		public AnnounceCoroutine2()
		{
		}

		internal EventAnnounce Announce;
		private AnnounceLoopIndex Callbacks;
		internal object Current;
		internal bool Disposing;
		internal int State;

		[System.Diagnostics.DebuggerHiddenAttribute]
		public void Dispose()
		{
			Disposing = true;
			State = -1;
		}

		/// <summary>
		/// Holds the callback state that both loading steps share through Owner.
		/// </summary>
		private sealed class AnnounceLoopIndex
		{
			internal Sprite Image;
			internal AnnounceCoroutine2 Owner;

			public AnnounceLoopIndex()
			{
			}

			internal void ApplyBackImage09( ulong key, AssetHandle handle, Sprite sprite )
			{
				Owner.Announce.m_BackImg.sprite = sprite;
				Image = sprite;
				// Each loaded sprite's key is added to m_uKetList.
				Owner.Announce.m_uKetList.Add( key );
			}

			internal void ApplyBackBlur16( RenderTexture texture, GameObject target, Vector2 size )
			{
				Owner.Announce.m_BackBlurImg.texture = texture;
			}
		}
	}

	private sealed partial class AnimationFlowIterator : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
	{
		internal int FlowIndex;
		internal EventAnnounce Owner;
		internal object Current;
		internal bool Disposing;
		internal int State;

		object System.Collections.IEnumerator.Current
		{
			get { return Current; }
		}

		object System.Collections.Generic.IEnumerator<object>.Current
		{
			get { return Current; }
		}

		public bool MoveNext()
		{
			int state = State;
			State = -1;
			if (state == 0)
			{
				// Only state 0 yields anything, so the nested AnimationFlow is produced once and
				// the next call returns false.
				Current = Owner.AnimationFlow(FlowIndex);
				return true;
			}
			return false;
		}

		public void Dispose()
		{
			Disposing = true;
			State = -1;
		}

		public void Reset()
		{
			throw new System.NotSupportedException();
		}
	}
}
