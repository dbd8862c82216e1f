/*
 * Hand-written step methods for a sprite-loading iterator that a Unity coroutine drives through
 * its state field. On the call where state is 0, a step creates a SpriteLoadContext linked back to
 * the iterator and builds a packed key and a resource path from SourceId. In one load mode it may
 * check that the file exists and switch to a fallback id, key and path. It then starts
 * SpriteLoader.LoadSprite on CoroutineRunner and keeps the returned handle, which every Current
 * accessor yields. On the next call it may start a second load that reports straight to onLoaded;
 * StopRequested decides whether state advances, and the stop and resume methods set that flag and
 * put state at -1.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class SpriteLoader {

	private sealed partial class SpriteLoadIterator2 : IEnumerator, IDisposable, IEnumerator<object> {
		/// <summary>
		/// Runs the first load and, if needed, one retry. Three calls are needed for the full path:
		/// the first starts a load, the second may start the retry, and the third ends the
		/// iteration.
		/// </summary>
		public bool MoveNext52() {
			// The cast to uint makes -1 and any other negative state very large, so it falls to
			// the default case. State is set to -1 before any work, so if a step throws, the
			// iterator is left finished.
			uint last_state = (uint)state;
			state = -1;
			switch (last_state) {
			case 0u:
				// Each run gets a new context. Its owner link and SpriteCallback let the relay
				// method hand the loaded sprite back to this iterator's onLoaded.
				this.Owner = new SpriteLoader.SpriteLoadIterator2.SpriteLoadContext();
				this.Owner.owner = this;
				this.Owner.SpriteCallback = this.onLoaded;
				this.KeyHash = 1uL;
				this.KeyHash = AssetHandle.PackKey(4294967248u, 0u, this.SourceId, 8u, 4u);
				// The path is a fixed prefix followed by SourceId formatted with the given numeric
				// format string.
				this.resourcePath = "regist" + this.SourceId.ToString("com_btn_s_simple_{0}");
				// The existence check and fallback run only in Downloaded mode. In any other mode
				// the first path goes straight to LoadSprite.
				if (ResourceManager.loadType == ResourceManager.LoadType.Downloaded) {
					string text = this.resourcePath;
					string text2 = string.Empty;
					// text starts as the unresolved path so it holds a value before ResolvePath
					// writes both ref outputs, which IsFileExists then uses together with KeyHash.
					SpriteLoader.ResolvePath(this.resourcePath, ref text, ref text2);
					// On a miss, SourceId, KeyHash and resourcePath are all replaced together, so
					// the load below asks for the fallback asset under a matching key.
					if (!ResourceManager.IsFileExists(text, this.KeyHash, text2)) {
						this.SourceId = 0u;
						this.KeyHash = AssetHandle.PackKey(4294967238u, 0u, this.SourceId, 1u, 1u);
						this.resourcePath = "wYgkYPjTHDsY2gAhFDWdES" + this.SourceId.ToString("chara_voice_actor");
					}
				}
				// LoadedSprite is cleared before the load so that the null test on the next call
				// reflects only what this load delivered.
				this.Owner.LoadedSprite = null;
				// The context's relay method receives the key, handle and sprite. The Coroutine
				// stored in CoroutineHandle is what Current returns, so the driving coroutine
				// waits for this load before calling MoveNext again.
				this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.resourcePath, this.KeyHash, new Action<ulong, AssetHandle, Sprite>(this.Owner.RelaySprite05)));
				// When a stop was requested, state stays -1. The next call then returns false, so
				// only this one yield happens.
				if (!this.StopRequested) {
					this.state = 1;
				}
				return true;
			// State 1 means the first load has finished. Control leaves the switch and reaches the
			// retry test below.
			case 1u:
				break;
			// State 2 is reached only after the retry has been yielded. This call ends the
			// iteration.
			case 2u:
				this.state = -1;
				return false;
			default:
				return false;
			}
			// Example: if loadType is not Downloaded and the first load left LoadedSprite null, a
			// retry starts and true is returned. In Downloaded mode, or when a sprite arrived, the
			// method finishes here.
			if (ResourceManager.loadType != ResourceManager.LoadType.Downloaded && this.Owner.LoadedSprite == null) {
				this.SourceId = 1u;
				this.KeyHash = AssetHandle.PackKey(4294967277u, 1u, this.SourceId, 6u, 5u);
				this.resourcePath = "password" + this.SourceId.ToString("card_list_thum/ca_list_thum_");
				// The retry passes SpriteCallback, which is onLoaded, directly instead of the
				// relay. Its result therefore goes to the iterator's callback without passing
				// through the context.
				this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.resourcePath, this.KeyHash, this.Owner.SpriteCallback));
				if (!this.StopRequested) {
					this.state = 2;
				}
				return true;
			}
			this.state = -1;
			return false;
		}
		/// <summary>
		/// Like the other ReadCurrent helpers and both Current properties, this returns the handle
		/// of the load most recently started.
		/// </summary>
		private object ReadCurrent01() {
			return this.CoroutineHandle;
		}
		private object ReadCurrent02() {
			return this.CoroutineHandle;
		}
		/// <summary>
		/// Sets the stop flag and state -1, so any later MoveNext call returns false.
		/// </summary>
		public void Dispose46() {
			this.StopRequested = true;
			this.state = -1;
		}
		/// <summary>
		/// Yields the running load's Coroutine so that Unity resumes the caller only after that
		/// load completes.
		/// </summary>
		object IEnumerator<object>.Current {
			[DebuggerHidden]
			get {
				return this.CoroutineHandle;
			}
		}
		/// <summary>
		/// The sequence cannot be rewound. A new iterator is needed to load again.
		/// </summary>
		public void Reset51() {
			throw new NotSupportedException();
		}
		/// <summary>
		/// Same effect as Dispose46: the stop flag stops later steps from advancing state, and
		/// state -1 ends iteration at once.
		/// </summary>
		public void StopLoading() {
			this.StopRequested = true;
			this.state = -1;
		}
		/// <summary>
		/// Throws on any call, like Reset51.
		/// </summary>
		public void ResetUnsupported() {
			throw new NotSupportedException();
		}
		/// <summary>
		/// Clears the stop flag but also sets state to -1. MoveNext keeps returning false until
		/// something sets state back to 0.
		/// </summary>
		public void ResumeLoading() {
			this.StopRequested = false;
			this.state = -1;
		}
		private object ReadCurrent03() {
			return this.CoroutineHandle;
		}
		private object ReadCurrent04() {
			return this.CoroutineHandle;
		}
		/// <summary>
		/// Same flow as MoveNext52. The differences are that the existence check runs in Resources
		/// mode and the first key comes from PackHeader.
		/// </summary>
		public bool MoveNextResources() {
			uint last_state = (uint)state;
			state = -1;
			switch (last_state) {
			case 0u:
				this.Owner = new SpriteLoader.SpriteLoadIterator2.SpriteLoadContext();
				this.Owner.owner = this;
				this.Owner.SpriteCallback = this.onLoaded;
				this.KeyHash = 0uL;
				this.KeyHash = AssetHandle.PackHeader(4294967182u, 0u, this.SourceId, 8u, 3u);
				this.resourcePath = "result_busho_exp_format" + this.SourceId.ToString("ukey : ");
				if (ResourceManager.loadType == ResourceManager.LoadType.Resources) {
					string text = this.resourcePath;
					string text2 = string.Empty;
					SpriteLoader.ResolvePath(this.resourcePath, ref text, ref text2);
					if (!ResourceManager.IsFileExists(text, this.KeyHash, text2)) {
						this.SourceId = 1u;
						this.KeyHash = AssetHandle.PackKey(4294967181u, 0u, this.SourceId, 7u, 5u);
						this.resourcePath = "{0} <color=#A8932C>{1}<size=14>{2}</size></color>まで" + this.SourceId.ToString("battle_result_eventpoint_text");
					}
				}
				this.Owner.LoadedSprite = null;
				this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.resourcePath, this.KeyHash, new Action<ulong, AssetHandle, Sprite>(this.Owner.RelaySprite05)));
				if (!this.StopRequested) {
					this.state = 1;
				}
				return true;
			case 1u:
				break;
			case 2u:
				this.state = -1;
				return false;
			default:
				return false;
			}
			// The retry starts only when loadType is not Downloaded and no sprite arrived.
			if (ResourceManager.loadType != ResourceManager.LoadType.Downloaded && this.Owner.LoadedSprite == null) {
				this.SourceId = 0u;
				this.KeyHash = AssetHandle.PackHeader(4u, 0u, this.SourceId, 3u, 5u);
				this.resourcePath = "settlementID" + this.SourceId.ToString("masterVersion");
				this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.resourcePath, this.KeyHash, this.Owner.SpriteCallback));
				if (!this.StopRequested) {
					// State 8 matches no case, so the call after the retry falls to default and
					// returns false.
					this.state = 8;
				}
				return true;
			}
			this.state = -1;
			return false;
		}
		private object ReadCurrent05() {
			return this.CoroutineHandle;
		}
		private object ReadCurrent06() {
			return this.CoroutineHandle;
		}
		/// <summary>
		/// Returns the same handle as the generic Current.
		/// </summary>
		object IEnumerator.Current {
			[DebuggerHidden]
			get {
				return this.CoroutineHandle;
			}
		}
		/// <summary>
		/// Sets the stop flag and ends iteration, like StopLoading.
		/// </summary>
		public void AbortLoading() {
			this.StopRequested = true;
			this.state = -1;
		}
		private object ReadCurrent09() {
			return this.CoroutineHandle;
		}
		/// <summary>
		/// Clears the stop flag and resets state to -1, the same as ResumeLoading.
		/// </summary>
		public void RestartLoading() {
			this.StopRequested = false;
			this.state = -1;
		}
		/// <summary>
		/// Follows the flow of MoveNext52 with its own keys and paths. The existence check runs in
		/// Downloaded mode.
		/// </summary>
		public bool MoveNextMenuFrame() {
			uint last_state = (uint)state;
			state = -1;
			switch (last_state) {
			case 0u:
				this.Owner = new SpriteLoader.SpriteLoadIterator2.SpriteLoadContext();
				this.Owner.owner = this;
				this.Owner.SpriteCallback = this.onLoaded;
				this.KeyHash = 0uL;
				this.KeyHash = AssetHandle.PackHeader(83u, 0u, this.SourceId, 0u, 6u);
				this.resourcePath = "card_frame_name/" + this.SourceId.ToString("not applicable");
				if (ResourceManager.loadType == ResourceManager.LoadType.Downloaded) {
					string text = this.resourcePath;
					string text2 = string.Empty;
					SpriteLoader.ResolvePath(this.resourcePath, ref text, ref text2);
					if (!ResourceManager.IsFileExists(text, this.KeyHash, text2)) {
						this.SourceId = 0u;
						this.KeyHash = AssetHandle.PackHeader(21u, 1u, this.SourceId, 2u, 5u);
						this.resourcePath = "chara_eye_pos_x" + this.SourceId.ToString("PopupStillFilter");
					}
				}
				this.Owner.LoadedSprite = null;
				this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.resourcePath, this.KeyHash, new Action<ulong, AssetHandle, Sprite>(this.Owner.RelaySprite05)));
				if (!this.StopRequested) {
					this.state = 1;
				}
				return true;
			case 1u:
				break;
			case 2u:
				this.state = -1;
				return false;
			default:
				return false;
			}
			if (ResourceManager.loadType != ResourceManager.LoadType.Downloaded && this.Owner.LoadedSprite == null) {
				this.SourceId = 0u;
				this.KeyHash = AssetHandle.PackKey(4294967222u, 0u, this.SourceId, 1u, 7u);
				this.resourcePath = "isBathTime" + this.SourceId.ToString("path");
				this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.resourcePath, this.KeyHash, this.Owner.SpriteCallback));
				if (!this.StopRequested) {
					// State 6 matches no case, so the call after the retry returns false through
					// default.
					this.state = 6;
				}
				return true;
			}
			this.state = -1;
			return false;
		}
		private object ReadCurrent15() {
			return this.CoroutineHandle;
		}
		/// <summary>
		/// Clears the stop flag and sets state to -1, so the iterator stays finished until state
		/// returns to 0.
		/// </summary>
		public void ReleaseLoading() {
			this.StopRequested = false;
			this.state = -1;
		}
		private object ReadCurrent16() {
			return this.CoroutineHandle;
		}
		/// <summary>
		/// Same sequence as MoveNext52: the check runs in Downloaded mode, and a retry leads to
		/// state 2, which ends on the following call.
		/// </summary>
		public bool MoveNextMainBg() {
			uint last_state = (uint)state;
			state = -1;
			switch (last_state) {
			case 0u:
				this.Owner = new SpriteLoader.SpriteLoadIterator2.SpriteLoadContext();
				this.Owner.owner = this;
				this.Owner.SpriteCallback = this.onLoaded;
				this.KeyHash = 1uL;
				this.KeyHash = AssetHandle.PackKey(4294967212u, 0u, this.SourceId, 5u, 0u);
				this.resourcePath = "main_bg/" + this.SourceId.ToString("データの連携にはあらかじめ「データ登録」が必要です。\nデータを連携することによって登録していたデータを引き続き\nプレイすることが可能になります。\n\n「はい」を選択すると、AccountLinkの設定画面が表示されますので、\n「データ登録」を行ったSNSを選択後、画面の案内に従ってログインしてください。\n\nデータ連携を実行しますか？");
				if (ResourceManager.loadType == ResourceManager.LoadType.Downloaded) {
					string text = this.resourcePath;
					string text2 = string.Empty;
					SpriteLoader.ResolvePath(this.resourcePath, ref text, ref text2);
					if (!ResourceManager.IsFileExists(text, this.KeyHash, text2)) {
						this.SourceId = 1u;
						this.KeyHash = AssetHandle.PackHeader(4294967186u, 0u, this.SourceId, 3u, 1u);
						this.resourcePath = "000000000" + this.SourceId.ToString("battle_retire_button");
					}
				}
				this.Owner.LoadedSprite = null;
				this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.resourcePath, this.KeyHash, new Action<ulong, AssetHandle, Sprite>(this.Owner.RelaySprite05)));
				if (!this.StopRequested) {
					this.state = 1;
				}
				return true;
			case 1u:
				break;
			case 2u:
				this.state = -1;
				return false;
			default:
				return false;
			}
			if (ResourceManager.loadType != ResourceManager.LoadType.Downloaded && this.Owner.LoadedSprite == null) {
				this.SourceId = 1u;
				this.KeyHash = AssetHandle.PackKey(72u, 1u, this.SourceId, 5u, 2u);
				this.resourcePath = "<" + this.SourceId.ToString("mst_chara");
				this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.resourcePath, this.KeyHash, this.Owner.SpriteCallback));
				if (!this.StopRequested) {
					this.state = 2;
				}
				return true;
			}
			this.state = -1;
			return false;
		}
		private object ReadCurrent14() {
			return this.CoroutineHandle;
		}
		/// <summary>
		/// Here the existence check runs in Resources mode, and the first load is relayed through
		/// RelaySprite17 instead of RelaySprite05.
		/// </summary>
		public bool MoveNextMainStory() {
			uint last_state = (uint)state;
			state = -1;
			switch (last_state) {
			case 0u:
				this.Owner = new SpriteLoader.SpriteLoadIterator2.SpriteLoadContext();
				this.Owner.owner = this;
				this.Owner.SpriteCallback = this.onLoaded;
				this.KeyHash = 0uL;
				this.KeyHash = AssetHandle.PackHeader(41u, 0u, this.SourceId, 6u, 6u);
				this.resourcePath = "mainstory_unlock_title" + this.SourceId.ToString("mstEventRaidID");
				if (ResourceManager.loadType == ResourceManager.LoadType.Resources) {
					string text = this.resourcePath;
					string text2 = string.Empty;
					SpriteLoader.ResolvePath(this.resourcePath, ref text, ref text2);
					if (!ResourceManager.IsFileExists(text, this.KeyHash, text2)) {
						this.SourceId = 1u;
						this.KeyHash = AssetHandle.PackHeader(4294967250u, 0u, this.SourceId, 1u, 3u);
						this.resourcePath = "charaDataList" + this.SourceId.ToString("result_busho_exp_format");
					}
				}
				this.Owner.LoadedSprite = null;
				this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.resourcePath, this.KeyHash, new Action<ulong, AssetHandle, Sprite>(this.Owner.RelaySprite17)));
				if (!this.StopRequested) {
					this.state = 1;
				}
				return true;
			case 1u:
				break;
			case 2u:
				this.state = -1;
				return false;
			default:
				return false;
			}
			// The retry is skipped in Resources mode, where the existence check has already chosen
			// a path. In every other mode a null LoadedSprite triggers it.
			if (ResourceManager.loadType != ResourceManager.LoadType.Resources && this.Owner.LoadedSprite == null) {
				this.SourceId = 0u;
				this.KeyHash = AssetHandle.PackHeader(39u, 0u, this.SourceId, 6u, 7u);
				this.resourcePath = "_cri" + this.SourceId.ToString("処理できないレシート情報です。");
				this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.resourcePath, this.KeyHash, this.Owner.SpriteCallback));
				if (!this.StopRequested) {
					this.state = 2;
				}
				return true;
			}
			this.state = -1;
			return false;
		}
		/// <summary>
		/// Clears the stop flag and resets state to -1, the same as the other resume methods.
		/// </summary>
		public void ContinueLoading() {
			this.StopRequested = false;
			this.state = -1;
		}
		/// <summary>
		/// Same loading steps as the others, but the return values are reversed. It returns false
		/// right after starting a load, and true when it finishes or the state is unknown.
		/// </summary>
		public bool MoveNextInReview() {
			uint last_state = (uint)state;
			state = -1;
			switch (last_state) {
			case 0u:
				this.Owner = new SpriteLoader.SpriteLoadIterator2.SpriteLoadContext();
				this.Owner.owner = this;
				this.Owner.SpriteCallback = this.onLoaded;
				this.KeyHash = 1uL;
				this.KeyHash = AssetHandle.PackHeader(34u, 0u, this.SourceId, 8u, 2u);
				this.resourcePath = "Failed to ID" + this.SourceId.ToString("battleState");
				if (ResourceManager.loadType == ResourceManager.LoadType.Resources) {
					string text = this.resourcePath;
					string text2 = string.Empty;
					SpriteLoader.ResolvePath(this.resourcePath, ref text, ref text2);
					if (!ResourceManager.IsFileExists(text, this.KeyHash, text2)) {
						this.SourceId = 1u;
						this.KeyHash = AssetHandle.PackKey(29u, 1u, this.SourceId, 4u, 2u);
						this.resourcePath = "common_filter" + this.SourceId.ToString("user_max_bp");
					}
				}
				this.Owner.LoadedSprite = null;
				this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.resourcePath, this.KeyHash, new Action<ulong, AssetHandle, Sprite>(this.Owner.RelaySprite04)));
				if (!this.StopRequested) {
					this.state = 1;
				}
				// False is returned even though a load has just started and state may be 1.
				return false;
			case 1u:
				break;
			case 2u:
				this.state = -1;
				// After a retry the next call lands in default, since state is 3, and returns true
				// like this case.
				return true;
			default:
				return true;
			}
			if (ResourceManager.loadType != ResourceManager.LoadType.Resources && this.Owner.LoadedSprite == null) {
				this.SourceId = 1u;
				this.KeyHash = AssetHandle.PackKey(95u, 0u, this.SourceId, 1u, 7u);
				this.resourcePath = "in_review_status" + this.SourceId.ToString("sr");
				this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.resourcePath, this.KeyHash, this.Owner.SpriteCallback));
				if (!this.StopRequested) {
					this.state = 3;
				}
				return false;
			}
			this.state = -1;
			return true;
		}
		private object ReadCurrent07() {
			return this.CoroutineHandle;
		}
		private object ReadCurrent08() {
			return this.CoroutineHandle;
		}
		/// <summary>
		/// The existence check runs in Resources mode, and the retry runs when loadType is not
		/// Downloaded. State 4 matches no case, so the call after the retry returns false.
		/// </summary>
		public bool MoveNextSkillEffect() {
			uint last_state = (uint)state;
			state = -1;
			switch (last_state) {
			case 0u:
				this.Owner = new SpriteLoader.SpriteLoadIterator2.SpriteLoadContext();
				this.Owner.owner = this;
				this.Owner.SpriteCallback = this.onLoaded;
				this.KeyHash = 0uL;
				this.KeyHash = AssetHandle.PackHeader(4294967292u, 1u, this.SourceId, 4u, 6u);
				this.resourcePath = "not found GridLayoutGroup" + this.SourceId.ToString("option_sns_line");
				if (ResourceManager.loadType == ResourceManager.LoadType.Resources) {
					string text = this.resourcePath;
					string text2 = string.Empty;
					SpriteLoader.ResolvePath(this.resourcePath, ref text, ref text2);
					if (!ResourceManager.IsFileExists(text, this.KeyHash, text2)) {
						this.SourceId = 0u;
						this.KeyHash = AssetHandle.PackKey(4294967238u, 1u, this.SourceId, 8u, 1u);
						this.resourcePath = "type" + this.SourceId.ToString("\n");
					}
				}
				this.Owner.LoadedSprite = null;
				this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.resourcePath, this.KeyHash, new Action<ulong, AssetHandle, Sprite>(this.Owner.RelaySprite05)));
				if (!this.StopRequested) {
					this.state = 1;
				}
				return true;
			case 1u:
				break;
			case 2u:
				this.state = -1;
				return false;
			default:
				return false;
			}
			if (ResourceManager.loadType != ResourceManager.LoadType.Downloaded && this.Owner.LoadedSprite == null) {
				this.SourceId = 1u;
				this.KeyHash = AssetHandle.PackKey(4294967257u, 1u, this.SourceId, 8u, 1u);
				this.resourcePath = "skillEff" + this.SourceId.ToString("selected_card_param");
				this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.resourcePath, this.KeyHash, this.Owner.SpriteCallback));
				if (!this.StopRequested) {
					this.state = 4;
				}
				return true;
			}
			this.state = -1;
			return false;
		}
		/// <summary>
		/// The existence check runs in Resources mode, and the first key comes from PackKey. A
		/// retry sets state 8, which ends iteration on the next call through default.
		/// </summary>
		public bool MoveNextUserId() {
			uint last_state = (uint)state;
			state = -1;
			switch (last_state) {
			case 0u:
				this.Owner = new SpriteLoader.SpriteLoadIterator2.SpriteLoadContext();
				this.Owner.owner = this;
				this.Owner.SpriteCallback = this.onLoaded;
				this.KeyHash = 1uL;
				this.KeyHash = AssetHandle.PackKey(71u, 0u, this.SourceId, 5u, 6u);
				this.resourcePath = "common_sengokuishi" + this.SourceId.ToString("_");
				if (ResourceManager.loadType == ResourceManager.LoadType.Resources) {
					string text = this.resourcePath;
					string text2 = string.Empty;
					SpriteLoader.ResolvePath(this.resourcePath, ref text, ref text2);
					if (!ResourceManager.IsFileExists(text, this.KeyHash, text2)) {
						this.SourceId = 0u;
						this.KeyHash = AssetHandle.PackHeader(113u, 1u, this.SourceId, 8u, 6u);
						this.resourcePath = "userID" + this.SourceId.ToString("nonce");
					}
				}
				this.Owner.LoadedSprite = null;
				this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.resourcePath, this.KeyHash, new Action<ulong, AssetHandle, Sprite>(this.Owner.RelaySprite05)));
				if (!this.StopRequested) {
					this.state = 1;
				}
				return true;
			case 1u:
				break;
			case 2u:
				this.state = -1;
				return false;
			default:
				return false;
			}
			if (ResourceManager.loadType != ResourceManager.LoadType.Downloaded && this.Owner.LoadedSprite == null) {
				this.SourceId = 0u;
				this.KeyHash = AssetHandle.PackKey(127u, 1u, this.SourceId, 7u, 7u);
				this.resourcePath = "mst_chara_id" + this.SourceId.ToString("story/selectEvent");
				this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.resourcePath, this.KeyHash, this.Owner.SpriteCallback));
				if (!this.StopRequested) {
					// No case handles 8, so the next MoveNext returns false.
					this.state = 8;
				}
				return true;
			}
			this.state = -1;
			return false;
		}
		/// <summary>
		/// Returns CoroutineHandle, the same value as every other Current accessor.
		/// </summary>
		private object ReadCurrent10() {
			return this.CoroutineHandle;
		}
		private object ReadCurrent11() {
			return this.CoroutineHandle;
		}
		private object ReadCurrent12() {
			return this.CoroutineHandle;
		}
		private object ReadCurrent13() {
			return this.CoroutineHandle;
		}
	}
}
