/*
 * Holds per-skill effect timing set in the inspector: damage hit times, screen and icon shake
 * windows, and sound cues, each measured in seconds from the start of the effect. It also holds
 * the effect end time and the time at which characters leave.
 */
using UnityEngine;

/// <summary>
/// スキルトレーナーの演出専用データ
/// </summary>
public class CutInSkillSetting : MonoBehaviour {

	public enum SePlayType{
		OneShot,
		Loop,
		Stop,
	}

	[System.Serializable]
	public struct sSeSetting
	{
		public float startTime; //演出開始から再生時間
		public uint seNo;  //SE識別番号
		public SePlayType seType; //始めだけ鳴らすのか終わりだけ鳴らすのかループさせるのか
	}
	[System.Serializable]
	public struct sShakeSetting
	{
		public float startTime; //演出開始から揺れ開始時間
		public float endTime; //演出開始から揺れ終了時間

		[Header("シェイク")]
		public Vector2 m_Cycle;     //揺れの細かさ
		public Vector2 m_Magnitude; //揺れの強さ
	}

	[System.Serializable]
	public struct sSkillSetting
	{
		[Header("演出開始してからのHit時の時間")]
		public float[]         damageHitTimes;  //ダメージのヒット時間
		[Header("画面揺れ設定")]
		public sShakeSetting[] screenShakes; //画面揺れ設定
		[Header("キャラアイコン揺れ設定（アイコン全体）")]
		public sShakeSetting[] iconShakes; //キャラアイコン揺れ設定
		[Header("SE設定")]
		public sSeSetting[]    seList;
	}

	[SerializeField]
	private sSkillSetting m_SkillSetting;
	[Header("演出が終わる時間")]
	public float          m_EndTime;
	[Header("キャラがはける時間")]
	public float m_HideCharaTime = 1.0f;

	/// <summary>
	/// ThisでのHit数
	/// </summary>
	public int damageHitCount{
		// One hit per entry. For example, damageHitTimes {0.3, 0.8} gives 2.
		get{ return m_SkillSetting.damageHitTimes.Length; }
	}

	/// <summary>
	/// Because sSkillSetting is a struct, callers get a copy. Changing its fields does not affect
	/// this component, but the arrays inside are shared references, so edits to their elements do.
	/// </summary>
	public sSkillSetting GetSkillSetting(){
		return m_SkillSetting;
	}

	public float HideCharaTime{
		get{ return m_HideCharaTime; }
	}

}
