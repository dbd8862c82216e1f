using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Splash : MonoBehaviour
{
	private static readonly float FadeDuration = 1f;

	private static readonly float SpriteInterval = 1f;

	private static readonly float DisplayDuration = 3f;

	[SerializeField]
	private Image m_SplashImage;

	[SerializeField]
	private Sprite[] m_SplashSprites;

	/// <summary>
	/// Starts the splash sequence as a coroutine and hands it GoToTitle, so the scene switch
	/// happens only after every sprite has faded out.
	/// </summary>
	private void Start() {
		AppsFlyerTracker.InitAppsFlyerJpKey();
		base.StartCoroutine(this.PlaySplash(new System.Action(this.GoToTitle)));
	}

	private void GoToTitle() {
		ScreenManager.DispFadeBoad(true);
		ScreenManager.TouchGuardEnabled = true;
		Browser.LoadScene("Title");
	}

	/// <summary>
	/// Each sync request is awaited before the next one is issued, so the four requests run
	/// strictly one after another; every callback ignores its bool result, so a failed request
	/// still moves on.
	/// </summary>
	private IEnumerator PlaySplash(Action onComplete)
	{
		bool mainSynced = false;
		GameDataHub.RequestMainSync(new System.Action<bool>(result => mainSynced = true));
		yield return new WaitUntil(() => mainSynced);

		bool itemSynced = false;
		GameDataHub.RequestItemSyncWithCallback(new System.Action<bool>(result => itemSynced = true));
		yield return new WaitUntil(() => itemSynced);

		bool dataRefreshed = false;
		GameDataHub.RequestBalanceRefresh(new System.Action<bool>(result => dataRefreshed = true));
		yield return new WaitUntil(() => dataRefreshed);

		bool playerSynced = false;
		GameDataHub.RequestPlayerSync(new System.Action<bool>(result => playerSynced = true));
		yield return new WaitUntil(() => playerSynced);

		ScreenManager.TutorialTapGuardEnabled = false;
		SoundManager.UninstallMusic();
		SoundManager.InstallMusic(false);
		TextCatalog.UnloadAll();
		TextCatalog.PreloadAll();
		MasterLoadManager.DataAllLoad();
		// The wait for master data happens only when the data file exists; otherwise the code
		// proceeds right after the load call.
		if (MasterLoadManager.DataIsFileExist())
		{
			yield return new WaitUntil(() => MasterLoadManager.IsDataLoadComplete());
		}

		// Setting the image to black before the screen fade-in keeps the first sprite hidden until
		// its own fade starts.
		this.m_SplashImage.color = Color.black;
		yield return ScreenManager.FadeIn((Action)null);

		Color splashColor = Color.white;
		for (int i = 0; i < this.m_SplashSprites.Length; i++)
		{
			this.m_SplashImage.sprite = this.m_SplashSprites[i];
			// The gap is skipped before the first sprite, so two sprites take 1+3+1, then 1, then
			// 1+3+1, for 11 seconds.
			if (0 < i)
			{
				yield return new WaitForSeconds(Splash.SpriteInterval);
			}
			yield return base.StartCoroutine(TweenHelper.Animate(Splash.FadeDuration, delegate (float t)
			{
				// Multiplying by t also scales alpha, so alpha is reset to 1, and only the
				// brightness changes; t = 0.5 gives (0.5, 0.5, 0.5, 1).
				splashColor = Color.white * t;
				splashColor.a = 1f;
				this.m_SplashImage.color = splashColor;
			}, null));
			yield return new WaitForSeconds(Splash.DisplayDuration);
			yield return base.StartCoroutine(TweenHelper.Animate(Splash.FadeDuration, delegate (float t)
			{
				splashColor = Color.white * (1f - t);
				splashColor.a = 1f;
				this.m_SplashImage.color = splashColor;
			}, null));
		}
		// With an empty sprite array, this runs right after the fade-in.
		onComplete();
	}
}
