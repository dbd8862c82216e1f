/*
 * Shows a result reward panel and plays a timed list of sound effects while it is visible. Disp
 * starts SETimeline, which each frame adds battle delta time and lets CheckPlaySE fire the next
 * due seList entry; Hide stops it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BattleResultAreaReward : MonoBehaviour
{
	[SerializeField]
	private Animator m_Animator;
	public Animator AnimatorData
	{
		get { return m_Animator; }
	}
	[SerializeField]
	private Transform m_ObjParent;
	public Transform ObjParent
	{
		get { return m_ObjParent; }
	}

    [SerializeField]
    private CutInSkillSetting.sSeSetting[] seList;

    public void Disp()
	{
		gameObject.SetActive(true);
		// The name must match the coroutine so that Hide's StopCoroutine finds it.
		StartCoroutine("SETimeline");
	}
	public void Hide()
	{
		gameObject.SetActive(false);
		StopCoroutine("SETimeline");
	}

    // SEタイムライン処理
    IEnumerator SETimeline()
    {
        float seTime = 0.0f;
        int nowPlaySECount = 0;
        while (true)
        {
            CheckPlaySE(seTime, ref nowPlaySECount);
            seTime += BattleManager.masterDeltaTime;
            yield return null;
            // This is tested after the yield, so an empty seList still waits one frame before
            // ending.
            if (nowPlaySECount >= seList.Length) break;
        }
    }

    /// <summary>
    /// SEの再生チェック
    /// </summary>
    private void CheckPlaySE(float nowtime, ref int nowPlaySECount)
    {
        // チェックしきってない場合
        if (seList.Length > nowPlaySECount)
        {
            // Entries fire in array order: with start times 0.5 then 0.2, the second waits until
            // the first fires.
            if (nowtime >= seList[nowPlaySECount].startTime)
            {
                // 処理タイプ別
                switch (seList[nowPlaySECount].seType)
                {
                    case CutInSkillSetting.SePlayType.OneShot:
                        SoundManager.PlaySE(seList[nowPlaySECount].seNo, false);
                        break;
                    case CutInSkillSetting.SePlayType.Loop:
                        SoundManager.PlaySE(seList[nowPlaySECount].seNo, true);
                        break;
                    case CutInSkillSetting.SePlayType.Stop:
                        SoundManager.StopSEGroup(seList[nowPlaySECount].seNo, false);
                        break;
                    default:
                        break;
                }
                // Only one entry advances per call, so two entries due together fire on
                // consecutive frames.
                ++nowPlaySECount;
            }
        }
    }
}
