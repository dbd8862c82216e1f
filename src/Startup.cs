/*
 * Chooses the build environment at startup and then loads the "Boot" scene. Start resets the user
 * session, applies the serialized build type and requests an item sync when connected. For an
 * in-review build whose server connection also reports review, it asks the server to confirm, and
 * the reply or failure handler calls OnBoot.
 */
using System;
using System.Collections;
using UnityEngine;
using Elnotec;

public class Startup : MonoBehaviour
{
	[SerializeField]
	private BuildEnvironment serverCd;
	public void OnBoot()
	{
		Browser.LoadScene("Boot");
	}
	private void RequestReviewStatus()
	{
		// Release is set before the request so a failed or unanswered review check leaves release
		// settings in place; the failure handler then opens the boot screen.
		GameDataHub.CurrentBuildType = BuildEnvironment.Release;
		Hashtable param = new Hashtable();
		param["userID"] = GameDataHub.UserId;
		param["appVersion"] = AppStrings.GetVersionString();
		param["deviceCode"] = AppStrings.RuntimeCode;
		Api.Request("common/checkInReview", param, new Action<object>(OnReviewStatusLoaded), OnReviewStatusFailed, false);
	}
	/// <summary>
	/// Runs as an enumerator, boots at once and then ends.
	/// </summary>
	private IEnumerator OnReviewStatusFailed()
	{
		OnBoot();
		yield break;
	}
	private void OnReviewStatusLoaded(object response)
	{
		ObjectReader reader = new ObjectReader(response);
		// A status of 1 selects InReview, and any other value, such as 0 or 2, selects Release.
		// ChangePlatformMode receives the raw value either way.
		uint reviewStatus = reader.GetValue<uint>("in_review_status");
		GameDataHub.ChangePlatformMode(reviewStatus);
		if (reviewStatus == 1u)
		{
			GameDataHub.CurrentBuildType = BuildEnvironment.InReview;
		}
		else
		{
			GameDataHub.CurrentBuildType = BuildEnvironment.Release;
		}
		OnBoot();
	}
	private void Start()
	{
		OverlayManager.IAGMJFGIJKD = OverlayManager.OverlayState.Hidden;
		OverlayManager.DACKCEIIHIG = OverlayManager.OverlayState.Visible;
		GameDataHub.EnsureUserSession();
		GameDataHub.GetUserSession().ResetToNormal();
		// The inspector value is only a starting point, since the review checks below may replace
		// it.
		GameDataHub.CurrentBuildType = serverCd;
		GameDataHub.EnsureServerConnection();
		if (GameDataHub.IsServerConnected())
		{
			GameDataHub.RequestItemSync();
		}
		if (serverCd == BuildEnvironment.InReview)
		{
			ReviewStatus status = GameDataHub.GetServerConnection().Status;
			if (status == ReviewStatus.InReview)
			{
				RequestReviewStatus();
			}
			else
			{
				// An InReview build whose connection does not report review is treated as Release,
				// with no server request.
				GameDataHub.CurrentBuildType = BuildEnvironment.Release;
				OnBoot();
			}
		}
		else
		{
			OnBoot();
		}
	}
}
