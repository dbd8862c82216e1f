/*
 * Static battle helpers: value tweens driven by BattleManager.masterDeltaTime (as coroutines or as
 * per-frame calls), easing formulas, UI alpha and parenting helpers, timescale-adjusted waits,
 * asset loaders and voice playback. The loaders share one pattern. Each starts a SpriteLoader
 * coroutine on the given BattleManager. Its completion delegate writes the asset into the caller's
 * array at listIndex, appends the resource key to resourceKeyList, then calls endcallback. Callers
 * must pre-size the arrays so listIndex is valid, and can count endcallback calls to tell when a
 * batch of loads has finished.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// class = UtilBattle
/// バトルシーンに関する便利関数クラス
/// </summary>
public class UtilBattle
{
	/// <summary>
	/// 渡されたFloatの値を、指定の時間で変化させる
	/// 最後に最終値を返す
	/// </summary>
	public static IEnumerator ChangeValue(float startValue, float endValue, float endTime, Action<float> updateCallback, Action endCallback = null)
	{
		// Elapsed time starts at zero; if endTime is zero or negative the loop is skipped, no
		// update is sent and endCallback runs at once.
		float time = 0;

		while (time < endTime)
		{
			// Advances by the battle's own delta rather than Time.deltaTime, so progress pauses
			// while masterDeltaTime is 0.
			time += BattleManager.masterDeltaTime;

			float num = time / endTime;
			// Clamping to 1 means the final frame reports exactly endValue even when time
			// overshoots endTime; e.g. endTime 1, time 1.02 gives ratio 1.
			num = Mathf.Min(num, 1f);
			num = Mathf.Lerp(startValue, endValue, num);

			if (updateCallback != null)
			{
				updateCallback(num);
			}

			// One step per frame; the callback has already run for this frame before yielding.
			yield return null;
		}

		// Runs after the last update, so the callback sees the value already at endValue.
		if (endCallback != null)
		{
			endCallback();
		}
	}

	/// <summary>
	/// 渡されたFloatの値を、指定の時間で変化させる(UpdateCallBack用)
	/// </summary>
	public static void ChangeValue (float time,float startValue, float endValue, float endTime, Action<float> updateCallback, Action endCallback = null) 
	{
		// The caller supplies the elapsed time each frame; e.g. time 0.5, endTime 2, start 0, end
		// 10 gives ratio 0.25 and the callback receives 2.5.
		float num = time / endTime;
		num = Mathf.Min(num, 1f);
		num = Mathf.Lerp(startValue, endValue, num);

		if (updateCallback != null)
		{
			updateCallback(num);
		}
		// Checked on every call, so endCallback fires again on each later call whose time is still
		// at or past endTime.
		if ( time >= endTime)
		{
			if (endCallback != null)
			{
				endCallback();
			}
		}
	}

	/// <summary>
	/// 渡されたVectorの値を、指定の時間で変化させる
	/// 最後に最終値を返す
	/// </summary>
	public static IEnumerator ChangeValue(Vector3 startValue, Vector3 endValue, float endTime, Action<Vector3> updateCallback, Action endCallback = null)
	{
		// Same frame loop as the float version, but interpolating each Vector3 component with the
		// clamped ratio.
		float time = 0;

		while (time < endTime)
		{
			time += BattleManager.masterDeltaTime;

			float num = time / endTime;
			num = Mathf.Min(num, 1f);
			Vector3 val = Vector3.Lerp(startValue, endValue, num);

			if (updateCallback != null)
			{
				updateCallback(val);
			}

			yield return null;
		}

		if (endCallback != null)
		{
			endCallback();
		}
	}

	/// <summary>
	/// 渡されたVectorの値を、指定の時間で変化させる(UpdateCallBack用)
	/// </summary>
	public static void ChangeValue(float time,Vector3 startValue, Vector3 endValue, float endTime, Action<Vector3> updateCallback, Action endCallback = null)
	{
		// Per-frame Vector3 variant; Vector3.Lerp also clamps the ratio, so a negative time yields
		// startValue.
		float num = time / endTime;
		num = Mathf.Min(num, 1f);
		Vector3 val = Vector3.Lerp(startValue, endValue, num);

		if (updateCallback != null)
		{
			updateCallback(val);
		}
		// As in the float version, every call at or past endTime repeats endCallback.
		if ( time >= endTime)
		{
			if (endCallback != null)
			{
				endCallback();
			}
		}
	}

	// =============================================
	// IMAGEに関するUtil
	// =============================================
	/// <summary>
	/// 渡されたImageの、α値を変更する
	/// </summary>
	public static void ChangeAlpha(Image img, float alpha)
	{
		// Color is a struct, so it is copied, changed and assigned back; only alpha is altered and
		// RGB is kept.
		var color = img.color;
		color.a = alpha;
		img.color = color;
	}

	public static void ChangeAlpha(Text text, float alpha)
	{
		var color = text.color;
		color.a = alpha;
		text.color = color;
	}

	public static void AttachObject(GameObject target, Transform parentTrans)
	{
		var transform = target.transform;

		// SetParent keeps world position by default, so the local position and scale are reset
		// afterwards to sit at the parent's origin at unit scale.
		transform.SetParent(parentTrans);
		// Prefabを生成する時はpositionがずれないよう、0に調整
		transform.localPosition = new Vector3(0, 0, 0);
		// Prefabを生成する時はscaleがおかしくならないよう、1に調整
		transform.localScale = new Vector3(1, 1, 1);
	}

	public static void AttachStoryCharaObject(GameObject target, Transform parentTrans)
	{
		var transform = target.transform;

		transform.SetParent(parentTrans);
		// Prefabを生成する時はpositionがずれないよう、0に調整
		transform.localPosition = new Vector3(0, 0, 0);
		// Uses the configured battle character scale instead of 1 so story characters match battle
		// sizing.
		transform.localScale = BattleConfig.s_READONLY_BATTLE_CHARA_SCALE;
	}

	/// <summary>
	/// Cubicの傾きを返す
	/// </summary>
	public static float Ease_Cubic_Out(float time, float startVal, float endVal, float maxTime)
	{
		// Normalises to 0..1 and shifts to -1..0, so the cubic term runs from -1 to 0.
		time /= maxTime;
		time--;
		float timeVal = time * time * time + 1;
		// At time 0 the result is startVal and at maxTime it is endVal + startVal, so endVal acts
		// as the total change added to startVal.
		float returnVal = endVal * timeVal + startVal;
		return returnVal;
	}

	public static Vector3 Ease_Quintic_Out(float time, Vector3 startVal, Vector3 endVal, float maxTime)
	{
		// Same shift as the cubic ease; (t-1)^5 + 1 rises quickly and flattens toward 1.
		time /= maxTime;
		time--;
		float timeVal = time * time * time * time * time + 1;
		// Unlike the float overload, this lerps between the two vectors, so at maxTime it returns
		// endVal itself.
		Vector3 returnVal = Vector3.Lerp(startVal,endVal,timeVal);
		return returnVal;
	}

	public static float Ease_Quintic_Out(float time, float startVal, float endVal, float maxTime)
	{
		time /= maxTime;
		time--;
		float timeVal = time * time * time * time * time + 1;
		float returnVal = endVal * timeVal + startVal;
		return returnVal;
	}

	public static Vector3 Ease_Quintic_InOut(float time, Vector3 startVal, Vector3 endVal, float maxTime)
	{
		// Time is scaled against half the duration, so 0..maxTime becomes 0..2 with the first half
		// below 1.
		time /= maxTime/2f;

		float timeVal = 0;

		if(time < 1)
		{
			timeVal = time * time * time * time * time;
		}
		else
		{
			// Second half mirrors the curve; e.g. maxTime 2, time 1.5 gives (-0.5)^5 + 2 =
			// 1.96875, halved below to 0.984375.
			time = time-2;
			timeVal = time * time * time * time * time + 2;
		}
	
		// Halving maps the 0..2 curve to a 0..1 lerp factor, reaching 0.5 at the midpoint.
		Vector3 returnVal = Vector3.Lerp(startVal,endVal,timeVal/2f);
		return returnVal;
	}

	public static Vector3 Ease_Expo_Out(float time, Vector3 startVal, Vector3 endVal, float maxTime)
	{
		// 1 - 2^(-10t/maxTime) is 0 at time 0 and about 0.999 at maxTime, so the result ends just
		// short of endVal.
		float timeVal = -Mathf.Pow(2, -10 * time/maxTime) + 1;
		Vector3 returnVal = Vector3.Lerp(startVal,endVal,timeVal);
		return returnVal;
	}

	/// <summary>
	/// 渡された時間を現在のマスタータイムスケールで調整して返す
	/// </summary>
	public static WaitForSeconds CreateWaitForSeconds(float seconds)
	{

		// Divides to convert battle time into real time; e.g. 1 second at masterTimeScale 2 waits
		// 0.5 s. A zero scale falls back to the unscaled seconds to avoid dividing by zero.
		if (BattleManager.masterTimeScale != 0)
		{
			return new WaitForSeconds( seconds/BattleManager.masterTimeScale);
		}

		return new WaitForSeconds(seconds);
	}

	/// <summary>
	/// 渡されたcharaIDからスプライトのパスを作成して、渡された配列に登録する
	/// </summary>
	/// <param name="id">チャラクタID</param>
	/// <param name="listIndex">リストに渡すIndex</param>
	/// <param name="charaThumList">キャラサムネ登録配列</param>
	/// <param name="resourceKeyList">リソースキー登録リスト</param>
	public static void LoadCharaThum(BattleManager corutineObj, uint id, int listIndex, Sprite[] charaThumList, List<ulong> resourceKeyList, Action endcallback)
	{
		// Runs on the BattleManager because a static class cannot start coroutines; the load
		// completes on a later frame.
		corutineObj.StartCoroutine(SpriteLoader.MakePlayerHASHforPlayerThum(id, 
				delegate (ulong key, AssetHandle isSucceeded, Sprite image)
				{
					// Slot is filled before the key is recorded and endcallback runs, so a
					// completion counter sees the sprite in place.
					charaThumList[listIndex] = image;
					resourceKeyList.Add(key);
					endcallback();
				}));
	}

	/// <summary>
	/// 渡されたcharaIDからスプライトのパスを作成して、渡された配列に登録する
	/// </summary>
	/// <param name="id">チャラクタID</param>
	/// <param name="listIndex">リストに渡すIndex</param>
	/// <param name="charaCardList">カード配列</param>
	/// <param name="resourceKeyList">リソースキー登録リスト</param>
	public static void LoadCharaCard(BattleManager corutineObj, uint id, int listIndex, Sprite[] charaCardList, List<ulong> resourceKeyList, Action endcallback)
	{
		corutineObj.StartCoroutine(SpriteLoader.LoadCardSprite(id,
				delegate (ulong key, AssetHandle isSucceeded, Sprite image)
				{
					charaCardList[listIndex] = image;
					resourceKeyList.Add(key);
					endcallback();
				}));
	}

	/// <summary>
	/// 渡されたcharaIDからスプライトのパスを作成して、渡された配列に登録する
	/// </summary>
	/// <param name="id">チャラクタID</param>
	/// <param name="listIndex">リストに渡すIndex</param>
	/// <param name="charaCardList">カード配列</param>
	/// <param name="resourceKeyList">リソースキー登録リスト</param>
	public static void LoadCardStand(BattleManager corutineObj, uint id, int listIndex, Sprite[] charaCardList, List<ulong> resourceKeyList, Action endcallback)
	{
		corutineObj.StartCoroutine(SpriteLoader.MakeCharaCardHASHPathForTurnToTurnChara(id,
				delegate (ulong key, AssetHandle isSucceeded, Sprite image)
				{
					charaCardList[listIndex] = image;
					resourceKeyList.Add(key);
					endcallback();
				}));
	}

	/// <summary>
	/// 渡されたBattleManagerのシーケンス条件を見て、攻撃エフェクトをロードする
	/// </summary>
	public static void LoadAttackEffect(BattleManager corutineObj,BattleConfig.CharaOwner unitType, uint attackType, bool criticalType, int listIndex,GameObject[] atkEffList, List<ulong> resourceKeyList, Action endcallback)
	{
		// リソースデータパス決定
		var effPath = string.Empty;
		// The enum's integer value becomes one digit of the effect ID.
		var unitTypeInt = (int)unitType;
		var criTypeInt = string.Empty;

		if (criticalType == false)
		{
			// ID layout is 1, two-digit attackType, the owner value, then 0 for normal or 1 for
			// critical; e.g. attackType 3 and owner value 2 gives "10320".
			effPath =
				string.Format("{0}{1}{2}{3}", 1, attackType.ToString("00"), unitTypeInt, 0);
		}
		else
		{
			effPath =
				string.Format("{0}{1}{2}{3}", 1, attackType.ToString("00"), unitTypeInt, 1);
			criTypeInt = "_cri";
		}

		// Parses the composed digits; attackType values of 100 or more add an extra digit to the
		// ID.
		uint effectID = uint.Parse(effPath);

		//アトカードの種類番号
		string fileName = string.Empty;
		// The file name template depends on the owner; "_cri" is appended only for criticals,
		// otherwise the suffix is empty.
		switch (unitType)
		{
			case BattleConfig.CharaOwner.Player:
				fileName = string.Format(BattleConfig.s_READONLY_ATK_EFFECT_NAME, attackType.ToString("00") ,criTypeInt);
				break;

			case BattleConfig.CharaOwner.Enemy:
				fileName = string.Format(BattleConfig.s_READONLY_ATK_EFFECT_ENEMY_NAME, attackType.ToString("00"), criTypeInt);
				break;
			case BattleConfig.CharaOwner.PvPEnemy:
				fileName = string.Format(BattleConfig.s_READONLY_ATK_EFFECT_PVPENEMY_NAME, attackType.ToString("00"), criTypeInt);
				break;
			default:
				Debug.LogError("No Unit Type");
				break;
		}

		// リソース読み込み
		corutineObj.StartCoroutine(SpriteLoader.LoadBattleEffect(effectID, fileName,
				delegate (ulong key, UnityEngine.Object image)
				{
					// On a null result the slot is left as it was, but the key is still recorded
					// and endcallback still runs.
					if (image != null)
					{
						switch (unitType)
						{
							case BattleConfig.CharaOwner.Player:
							case BattleConfig.CharaOwner.PvPEnemy:
								// Player and PvP enemy effects get an inactive instantiated copy
								// per slot, kept hidden until shown.
								GameObject obj = GameObject.Instantiate(image) as GameObject;
								obj.SetActive(false);
								atkEffList[listIndex] = obj;
								break;

							case BattleConfig.CharaOwner.Enemy:
								// Enemy slots hold the loaded asset itself, not an instance, so
								// users must instantiate it before display.
								atkEffList[listIndex] = image as GameObject;
								break;
							default:
								Debug.LogError("No Unit Type");
								break;
						}
					}
					// Clears only the local parameter; the stored instance or asset reference is
					// unaffected.
					image = null;
					resourceKeyList.Add(key);
					endcallback();
				}));
	}

	/// <summary>
	/// 渡されたCardSkillCardDataとBattleManagerのシーケンス条件を見て、カードスキルエフェクトをロードする
	/// </summary>
	public static void LoadCardSkillEffect(BattleManager corutineObj,uint id, int listIndex, GameObject[] effectList, List<ulong> resourceKeyList, Action endcallback)
	{
		// リソースデータパス決定
		var cardSkuilltEffectPath = id;



		// リソース読み込み
		corutineObj.StartCoroutine(SpriteLoader.LoadCardSkillEffect(cardSkuilltEffectPath,
				delegate (ulong key, UnityEngine.Object image)
				{
					// The id is used directly as the effect key; a result that is not a GameObject
					// stores null in the slot.
					effectList[listIndex] = image as GameObject;

					resourceKeyList.Add(key);
					endcallback();
				}));
	}

	public static void LoadPvPEnemyCardSkillEffect(BattleManager corutineObj,uint id, int listIndex, GameObject[] effectList, List<ulong> resourceKeyList, Action endcallback)
	{
		// リソースデータパス決定
		var cardSkuilltEffectPath = id;



		// リソース読み込み
		corutineObj.StartCoroutine(SpriteLoader.LoadPvPEnemyCardSkillEffect(cardSkuilltEffectPath,
				delegate (ulong key, UnityEngine.Object image)
				{
					effectList[listIndex] = image as GameObject;

					resourceKeyList.Add(key);
					endcallback();
				}));
	}

	public static void LoadEnemyAttackEffect(BattleManager corutineObj, uint attackType, int criticalType, int listIndex, GameObject[] atkEffList, List<ulong> resourceKeyList, Action endcallback)
	{
	}

	/// <summary>
	/// 敵キャラ立ち絵のロード
	/// </summary>
	public static void LoadEnemyChara(BattleManager corutineObj, uint id, int listIndex, Sprite[] charaList, List<ulong> resourceKeyList, Action endcallback)
	{
		// Enemy stand images use the same stand loader as raid bosses, keyed only by id.
		corutineObj.StartCoroutine(SpriteLoader.MakeCharaStandHASHPath(id,
				delegate (ulong key, AssetHandle isSucceeded, Sprite image)
				{
					charaList[listIndex] = image;
					resourceKeyList.Add(key);
					endcallback();
				}));
	}

	/// <summary>
	/// あちゃのチャラサムネのロード
	/// </summary>
	public static void LoadEnemyCharaThum(BattleManager corutineObj, uint id, int listIndex, Sprite[] charaThumList, List<ulong> resourceKeyList, Action endcallback)
	{
		corutineObj.StartCoroutine(SpriteLoader.LoadBossIconBagePicture(id,
				delegate (ulong key, AssetHandle isSucceeded, Sprite image)
				{
					charaThumList[listIndex] = image;
					resourceKeyList.Add(key);
					endcallback();
				}));
	}

	/// <summary>
	/// レイドボス立ち絵を読み込む
	/// </summary>
	public static void LoadRaidBossChara(BattleManager corutineObj, uint id, int listIndex, Sprite[] charaList, List<ulong> resourceKeyList, Action endcallback)
	{
		// Same loader and slot handling as LoadEnemyChara; only the caller's intent differs.
		corutineObj.StartCoroutine(SpriteLoader.MakeCharaStandHASHPath(id,
				delegate (ulong key, AssetHandle isSucceeded, Sprite image)
				{
					charaList[listIndex] = image;
					resourceKeyList.Add(key);
					endcallback();
				}));
	}

	/// <summary>
	/// レイドボスのチャラサムネのロード
	/// </summary>
	public static void LoadRaidBossThum(BattleManager corutineObj, uint id, int listIndex, Sprite[] charaThumList, List<ulong> resourceKeyList, Action endcallback)
	{
		corutineObj.StartCoroutine(SpriteLoader.LoadBossIconBagePicture(id,
				delegate (ulong key, AssetHandle isSucceeded, Sprite image)
				{
					charaThumList[listIndex] = image;
					resourceKeyList.Add(key);
					endcallback();
				}));
	}

	/// <summary>
	/// 背景のロード
	/// </summary>
	public static void LoadBG(BattleManager corutineObj, uint id, int listIndex, Sprite[] bgList, List<ulong> resourceKeyList, Action endcallback)
	{
		// Background sprites follow the shared pattern, with the story background loader.
		corutineObj.StartCoroutine(SpriteLoader.MakeStoryBG(id,
				delegate (ulong key, AssetHandle isSucceeded, Sprite image)
				{
					bgList[listIndex] = image;
					resourceKeyList.Add(key);
					endcallback();
				}));
	}

	/// <summary>
	/// 演出音声の再生
	/// </summary>
	/// <param name="voiceType">プレゼン</param>
	public static void PlayVoice(BattleConfig.BattleEventType voiceType, uint charaID, System.Action endCallback = null)
	{
		string voiceHeader;

		// Builds a key from zero-padded numbers; e.g. charaID 12 and voiceType 3 give
		// "V0012_VA_0003".
		voiceHeader = string.Format("V{0}_VA_{1}"  , charaID.ToString("0000"), ((int)voiceType).ToString("0000"));
		// The wrapper lets endCallback be null while still giving SoundManager a non-null
		// completion delegate.
		SoundManager.PlayBattleVoice(voiceHeader, delegate()	{ if (endCallback != null) { endCallback(); } });
	}
}
