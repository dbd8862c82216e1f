using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public static partial class SpriteLoader
{
	/// <summary>
	/// Loads run on ResourceManager, which lives across scene loads, so a pending load finishes
	/// after a scene change.
	/// </summary>
	private static MonoBehaviour CoroutineRunner
	{
		get
		{
			return SingletonMonoBehaviour<ResourceManager>.Instance;
		}
	}

	public static IEnumerator LoadMaster( uint resourceId, string resourceName, System.Action<ulong, AssetHandle, string> onLoaded ) {
		var handle = (ulong)0;
		handle = AssetHandle.PackKey( 41u, 30u, resourceId, 5u, 1u );
		// Keys already being requested are skipped with no load and no callback, so onLoaded never
		// fires for a duplicate request.
		if( ResourceManager.IsRequest( handle ) == false ) {
			resourceName = "master/" + resourceName;
			// The lambda captures handle so the caller receives the key.
			yield return CoroutineRunner.StartCoroutine( LoadText( resourceName, handle, (asset, text) => onLoaded( handle, asset, text ) ) );
		} else yield break;
		
	}

	/// <summary>
	/// The text catalog file "text/&lt;fileName&gt;.csv" of one category; the callback gets empty
	/// text when the file is missing.
	/// </summary>
	public static IEnumerator LoadText( uint category, string fileName, System.Action<ulong, AssetHandle, string> onLoaded ) {
		ulong handle = AssetHandle.PackKey( 6u, 30u, category, 5u, 9u );
		yield return CoroutineRunner.StartCoroutine( LoadText( "text/" + fileName, handle, (asset, text) => onLoaded( handle, asset, text ?? string.Empty ) ) );
	}

	private static IEnumerator LoadText( string path, ulong key, Action<AssetHandle, string> onLoaded ) {
		return new ResourceLoadIterator { SourcePath = path, AssetHash = key, Callback = onLoaded };
	}

	/// <summary>
	/// Where the file of path lives for the current load type: the download cache, or the
	/// "download/" folder of the internal data.
	/// </summary>
	private static void ResolvePath( string path, ref string filePath, ref string dirPath ) {
		if( ResourceManager.loadType == ResourceManager.LoadType.Downloaded ) {
			dirPath = GameHelper.GetCachePath();
		} else if( ResourceManager.loadType == ResourceManager.LoadType.InternalData ) {
			dirPath = Browser.StreamingAssetsPath;
			filePath = "download/" + path;
		}
	}

	/// <summary>
	/// Art that is not in the cache is the placeholder built into the app, so the callback always
	/// gets a sprite.
	/// </summary>
	public static IEnumerator LoadSprite( string path, ulong key, Action<ulong, AssetHandle, Sprite> onLoaded ) {
		string filePath = path;
		string dirPath = string.Empty;
		ResolvePath( path, ref filePath, ref dirPath );
		if( ResourceManager.IsFileExists( filePath, key, dirPath ) ) {
			yield return CoroutineRunner.StartCoroutine( new SpriteLoadIterator6 { SourcePath = path, AssetHash = key, OnLoaded = onLoaded } );
		} else {
			yield return CoroutineRunner.StartCoroutine( ResourceManager.LoadFormResources( path, key, res => {
				if( onLoaded != null ) {
					onLoaded( key, res, res != null ? res.LoadRawAssetAlt( 0 ) as Sprite : null );
				}
			} ) );
		}
	}

	/// <summary>
	/// A prefab or other object: a downloaded bundle gives the asset named after the file; the
	/// raw object otherwise. Like art, an object missing from the cache is the built-in placeholder.
	/// </summary>
	private static IEnumerator LoadAsset( string path, ulong key, Action<ulong, UnityEngine.Object> onLoaded ) {
		string filePath = path;
		string dirPath = string.Empty;
		ResolvePath( path, ref filePath, ref dirPath );
		Action<AssetHandle> deliver = res => {
			if( onLoaded == null ) {
				return;
			}
			if( res == null ) {
				onLoaded( key, null );
			} else if( ResourceManager.loadType == ResourceManager.LoadType.Downloaded ) {
				onLoaded( key, ( res.LoadRawAssetAlt( 0 ) as AssetBundle ).LoadAsset( Path.GetFileName( path ) ) );
			} else {
				onLoaded( key, ( UnityEngine.Object )res.LoadRawAssetAlt( 0 ) );
			}
		};
		if( ResourceManager.IsFileExists( filePath, key, dirPath ) ) {
			yield return CoroutineRunner.StartCoroutine( ResourceManager.LoadFormWWW( filePath, key, dirPath, deliver ) );
		} else {
			yield return CoroutineRunner.StartCoroutine( ResourceManager.LoadFormResources( path, key, deliver ) );
		}
	}

	/// <summary>
	/// An item's thumbnail, or the placeholder item 999999 when it has none.
	/// </summary>
	public static IEnumerator LoadItemSprite( uint itemId, Action<ulong, AssetHandle, Sprite> onLoaded ) {
		return new SpriteBatchIterator { Slot = itemId, OnLoaded = onLoaded };
	}

	/// <summary>
	/// The present thumbnail of a reward category that has no item or card of its own.
	/// </summary>
	public static IEnumerator LoadCategorySprite( int category, Action<ulong, AssetHandle, Sprite> onLoaded ) {
		return new SpriteLoadIterator3 { Index = category, Callback = onLoaded };
	}

	//================================================================================
	// Art of one kind, by id or by name: each returns the load routine of its kind.
	//================================================================================

	public static IEnumerator LoadCardThum( uint cardId, Action<ulong, AssetHandle, Sprite> onLoaded ) {
		return new SpriteLoadEnumerator { CardIndex = cardId, OnLoaded = onLoaded };
	}

	public static IEnumerator LoadCardStand( uint cardId, Action<ulong, AssetHandle, Sprite> onLoaded ) {
		return new AssetLoadEnumerator3 { ResourceId = cardId, OnLoaded = onLoaded };
	}

	public static IEnumerator LoadCardNameThum( string name, Action<ulong, AssetHandle, Sprite> onLoaded ) {
		return new LoadStateIterator { SourceKey = name, OnLoaded = onLoaded };
	}

	public static IEnumerator LoadSCardNameThum( uint cardId, Action<ulong, AssetHandle, Sprite> onLoaded ) {
		return new CardFrameIterator { cardId = cardId, onLoaded = onLoaded };
	}

	/// <summary>
	/// The battle thumbnail of a player card.
	/// </summary>
	public static IEnumerator MakePlayerHASHforPlayerThum( uint cardId, Action<ulong, AssetHandle, Sprite> onLoaded ) {
		return new SpriteLoadIterator2 { SourceId = cardId, onLoaded = onLoaded };
	}

	/// <summary>
	/// The small card stand of the turn order.
	/// </summary>
	public static IEnumerator MakeCharaCardHASHPathForTurnToTurnChara( uint cardId, Action<ulong, AssetHandle, Sprite> onLoaded ) {
		return new CallbackContainer { LevelIndex = cardId, OnLoaded = onLoaded };
	}

	public static IEnumerator LoadCharaStand( uint charaId, Action<ulong, AssetHandle, Sprite> onLoaded ) {
		return new AssetLoadEnumerator2 { SourceId = charaId, SpriteCallback = onLoaded };
	}

	public static IEnumerator LoadCharaSprite( uint charaId, Action<ulong, AssetHandle, Sprite> onLoaded ) {
		return new AssetLoadEnumerator { TargetId = charaId, OnSpriteLoaded = onLoaded };
	}

	/// <summary>
	/// A character's mini icon, or character 101's when it has none.
	/// </summary>
	public static IEnumerator LoadIconSprite( uint charaId, Action<ulong, AssetHandle, Sprite> onLoaded ) {
		return new SpriteLoadEnumerator2 { AssetId = charaId, onLoaded = onLoaded };
	}

	/// <summary>
	/// A character's emotion icon in the story.
	/// </summary>
	public static IEnumerator KAJKELGHJIN( uint emotion, Action<ulong, AssetHandle, Sprite> onLoaded ) {
		return new AssetLoadCoroutine { Index = emotion, Callback = onLoaded };
	}

	/// <summary>
	/// An enemy's stand.
	/// </summary>
	public static IEnumerator MakeCharaStandHASHPath( uint enemyId, Action<ulong, AssetHandle, Sprite> onLoaded ) {
		return new EnemySpriteBatch { Index = enemyId, OnLoaded = onLoaded };
	}

	/// <summary>
	/// An enemy's battle thumbnail.
	/// </summary>
	public static IEnumerator LoadBossIconBagePicture( uint enemyId, Action<ulong, AssetHandle, Sprite> onLoaded ) {
		return new CardSpriteBatch { Index = enemyId, OnLoaded = onLoaded };
	}

	/// <summary>
	/// A raid boss picture.
	/// </summary>
	public static IEnumerator PIAKGHFNBMP( uint bossId, Action<ulong, AssetHandle, Sprite> onLoaded ) {
		return new RaidSpriteLoader { slotId = bossId, onSpriteLoaded = onLoaded };
	}

	/// <summary>
	/// The battle background by number.
	/// </summary>
	public static IEnumerator MakeStoryBG( uint bgId, Action<ulong, AssetHandle, Sprite> onLoaded ) {
		return new SpriteLoadIterator4 { Revision = bgId, Callback = onLoaded };
	}

	/// <summary>
	/// A story background by name.
	/// </summary>
	public static IEnumerator LoadBGSprite( string name, Action<ulong, AssetHandle, Sprite> onLoaded ) {
		return new ImageLoadIterator { AssetPath = name, Callback = onLoaded };
	}

	public static IEnumerator LoadStillSprite( string name, Action<ulong, AssetHandle, Sprite> onLoaded ) {
		return new AssetLoadEnumerator5 { SpritePath = name, OnLoaded = onLoaded };
	}

	public static IEnumerator LoadMainMenuBackground( string name, Action<ulong, AssetHandle, Sprite> onLoaded ) {
		return new AssetLoadEnumerator9 { AssetName = name, OnLoaded = onLoaded };
	}

	/// <summary>
	/// A gacha picture by name.
	/// </summary>
	public static IEnumerator BNLGOCGIMIA( string name, Action<ulong, AssetHandle, Sprite> onLoaded ) {
		return new CallbackCoroutine { SpritePath = name, OnLoaded = onLoaded };
	}

	/// <summary>
	/// A banner by file name or path.
	/// </summary>
	public static IEnumerator BJMEPCBGKEA( string name, Action<ulong, AssetHandle, Sprite> onLoaded ) {
		return new SpriteLoadEnumerator4 { Source = name, OnLoaded = onLoaded };
	}

	/// <summary>
	/// An event announcement picture.
	/// </summary>
	public static IEnumerator KKPPCMEGOEH( string name, Action<ulong, AssetHandle, Sprite> onLoaded ) {
		return new AssetLoadEnumerator8 { AssetName = name, OnLoaded = onLoaded };
	}

	/// <summary>
	/// An event rule page.
	/// </summary>
	public static IEnumerator POLADLAAGFI( string name, Action<ulong, AssetHandle, Sprite> onLoaded ) {
		return new EventRuleEnumerator { AssetPath = name, OnLoaded = onLoaded };
	}

	/// <summary>
	/// The union's icon and the union's name text picture, which the app holds itself.
	/// </summary>
	public static IEnumerator GetLocalImageCoroutine( uint unionId, Action<ulong, AssetHandle, Sprite> onLoaded ) {
		ulong key = AssetHandle.PackKey( 7u, 1u, unionId, 6u, 3u );
		yield return CoroutineRunner.StartCoroutine( ResourceManager.LoadFormResources( "union/union_icon_" + unionId, key, res => onLoaded( key, res, res != null ? res.LoadRawAssetAlt( 0 ) as Sprite : null ) ) );
	}

	public static IEnumerator GetLocalTextImageCoroutine( uint unionId, Action<ulong, AssetHandle, Sprite> onLoaded ) {
		ulong key = AssetHandle.PackKey( 7u, 2u, unionId, 6u, 3u );
		yield return CoroutineRunner.StartCoroutine( ResourceManager.LoadFormResources( "union/union_text_" + unionId, key, res => onLoaded( key, res, res != null ? res.LoadRawAssetAlt( 0 ) as Sprite : null ) ) );
	}

	/// <summary>
	/// A story effect prefab.
	/// </summary>
	public static IEnumerator HDPOLOKMPKM( uint id, string name, Action<ulong, UnityEngine.Object> onLoaded ) {
		return new PathLoadRoutine { ResourceId = id, PathSuffix = name, OnLoaded = onLoaded };
	}

	/// <summary>
	/// The card skill effect of the PvP opponent.
	/// </summary>
	public static IEnumerator LoadPvPEnemyCardSkillEffect( uint number, Action<ulong, UnityEngine.Object> onLoaded ) {
		return new AssetLoadStateMachineB { Number = number, Callback = onLoaded };
	}

	/// <summary>
	/// The scenario script of a story; the callback gets null when it is missing.
	/// </summary>
	public static IEnumerator LoadScenarioText( string storyId, Action<string> onLoaded ) {
		return new AssetLoadIterator { AssetName = storyId, onLoaded = onLoaded };
	}

	/// <summary>
	/// A JSON file of the cache, parsed; the callback gets null when it is missing.
	/// </summary>
	public static IEnumerator Load( string name, Action<ulong, AssetHandle, object> onLoaded ) {
		ulong key = AssetHandle.PackKey( 14u, 0u, 0u, 5u, 1u );
		yield return CoroutineRunner.StartCoroutine( LoadText( name, key, (res, text) => onLoaded( key, res, text != null ? MiniJSON.Json.Deserialize( text ) : null ) ) );
	}

	/// <summary>
	/// Gives back one load of the asset under key; the asset is freed when no load holds it.
	/// </summary>
	public static void ReleaseResource2( ulong key ) {
		AssetHandle res = ResourceManager.GetRes( key );
		if( res != null ) {
			// GetRes counted one more holder: that one and the load's own are both given back.
			ResourceManager.Release( res );
			res.ReleaseHandle();
		}
	}
}
