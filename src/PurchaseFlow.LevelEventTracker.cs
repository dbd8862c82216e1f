/*
 * Each method in this part of LevelEventTracker calls BeforeLog and then passes one
 * AppsFlyerTracker.TrackingEvent value, together with Level as a string, to one static
 * AppsFlyerTracker method. The methods take no arguments and return nothing. The pairing of
 * tracker method and event is fixed in each body, so callers pick a pairing by picking the method.
 * Level is read at the moment of each call. Several methods share an event but go through
 * different tracker methods, and a few repeat another method's pair exactly.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public static partial class PurchaseFlow
{
	private sealed partial class LevelEventTracker
	{
		/// <summary>
		/// BeforeLog runs before the tracker call here and in every method below, so whatever it
		/// does is finished before the event is passed on.
		/// </summary>
		internal void TrackAccountMake1()
		{
			BeforeLog();
			// Level.ToString() is evaluated on each call rather than stored, so a change to Level
			// between two calls shows up in the second event.
			AppsFlyerTracker.TrackWaveRewardEvent(AppsFlyerTracker.TrackingEvent.af_accountmake, Level.ToString());
		}

		internal void TrackPatchDownload1()
		{
			BeforeLog();
			// Sends the same event as TrackPatchDownload2 but through TrackPurchaseEvent instead
			// of TrackTimelineEvent; the numeric suffix, not the event, tells the two apart.
			AppsFlyerTracker.TrackPurchaseEvent(AppsFlyerTracker.TrackingEvent.af_patchdl, Level.ToString());
		}

		internal void TrackStoneUse1()
		{
			BeforeLog();
			AppsFlyerTracker.TrackPaymentRetryEvent(AppsFlyerTracker.TrackingEvent.af_stone_use, Level.ToString());
		}

		internal void TrackTutorial1()
		{
			BeforeLog();
			AppsFlyerTracker.TrackTimelineEvent(AppsFlyerTracker.TrackingEvent.af_tutorial, Level.ToString());
		}

		internal void TrackTutorial2()
		{
			BeforeLog();
			// TrackTutorial1 to 5 all send af_tutorial, each through a different tracker method,
			// so changing that event value affects all five.
			AppsFlyerTracker.TrackSkillEffectEvent(AppsFlyerTracker.TrackingEvent.af_tutorial, Level.ToString());
		}

		internal void TrackPatchDownload2()
		{
			BeforeLog();
			AppsFlyerTracker.TrackTimelineEvent(AppsFlyerTracker.TrackingEvent.af_patchdl, Level.ToString());
		}

		internal void TrackTutorial3()
		{
			BeforeLog();
			AppsFlyerTracker.TrackOpenMenuEvent(AppsFlyerTracker.TrackingEvent.af_tutorial, Level.ToString());
		}

		internal void TrackTutorialEnd1()
		{
			BeforeLog();
			AppsFlyerTracker.TrackMovieEvent(AppsFlyerTracker.TrackingEvent.af_tutorial_end, Level.ToString());
		}

		internal void TrackPurchase1()
		{
			BeforeLog();
			// TrackBootEvent carries af_purchase here, and af_accountmake, af_stage_archieved or
			// af_tutorial_end in other methods of this class.
			AppsFlyerTracker.TrackBootEvent(AppsFlyerTracker.TrackingEvent.af_purchase, Level.ToString());
		}

		internal void TrackStoneUse2()
		{
			BeforeLog();
			AppsFlyerTracker.TrackMovieEvent(AppsFlyerTracker.TrackingEvent.af_stone_use, Level.ToString());
		}

		internal void TrackTutorialEnd2()
		{
			BeforeLog();
			AppsFlyerTracker.TrackEventStoryEvent(AppsFlyerTracker.TrackingEvent.af_tutorial_end, Level.ToString());
		}

		internal void TrackLevelAchieved1()
		{
			BeforeLog();
			AppsFlyerTracker.TrackUnitSkillInfoEvent(AppsFlyerTracker.TrackingEvent.af_level_achieved, Level.ToString());
		}

		internal void TrackPurchase2()
		{
			BeforeLog();
			AppsFlyerTracker.TrackPurchaseEvent(AppsFlyerTracker.TrackingEvent.af_purchase, Level.ToString());
		}

		internal void TrackStageArchieved1()
		{
			BeforeLog();
			AppsFlyerTracker.TrackUnitSkillInfoEvent(AppsFlyerTracker.TrackingEvent.af_stage_archieved, Level.ToString());
		}

		internal void TrackAccountMake2()
		{
			BeforeLog();
			// Makes exactly the same call as TrackAccountMake3 and TrackAccountMake8, so any
			// change to one of the three has to be repeated in the other two to keep them
			// matching.
			AppsFlyerTracker.TrackBootEvent(AppsFlyerTracker.TrackingEvent.af_accountmake, Level.ToString());
		}

		internal void TrackLevelAchieved2()
		{
			BeforeLog();
			AppsFlyerTracker.TrackTimelineEvent(AppsFlyerTracker.TrackingEvent.af_level_achieved, Level.ToString());
		}

		internal void TrackPurchase3()
		{
			BeforeLog();
			AppsFlyerTracker.TrackStoneUseEvent(AppsFlyerTracker.TrackingEvent.af_purchase, Level.ToString());
		}

		internal void TrackCharacterMake1()
		{
			BeforeLog();
			// This is the only method in this part that sends af_charactormake.
			AppsFlyerTracker.TrackSkillEffectEvent(AppsFlyerTracker.TrackingEvent.af_charactormake, Level.ToString());
		}

		internal void TrackAccountMake3()
		{
			BeforeLog();
			AppsFlyerTracker.TrackBootEvent(AppsFlyerTracker.TrackingEvent.af_accountmake, Level.ToString());
		}

		internal void TrackAccountMake4()
		{
			BeforeLog();
			AppsFlyerTracker.TrackStoneUseEvent(AppsFlyerTracker.TrackingEvent.af_accountmake, Level.ToString());
		}

		internal void TrackStageArchieved2()
		{
			BeforeLog();
			AppsFlyerTracker.TrackMovieEvent(AppsFlyerTracker.TrackingEvent.af_stage_archieved, Level.ToString());
		}

		internal void TrackStageArchieved3()
		{
			BeforeLog();
			AppsFlyerTracker.TrackPaymentRetryEvent(AppsFlyerTracker.TrackingEvent.af_stage_archieved, Level.ToString());
		}

		internal void TrackTutorialEnd3()
		{
			BeforeLog();
			// TrackTutorialEnd has seven variants spread over five tracker methods, and
			// TrackTutorialEnd1, 6 and 7 all go through TrackMovieEvent.
			AppsFlyerTracker.TrackUnitSkillInfoEvent(AppsFlyerTracker.TrackingEvent.af_tutorial_end, Level.ToString());
		}

		internal void TrackTutorialEnd4()
		{
			BeforeLog();
			AppsFlyerTracker.TrackSkillEffectEvent(AppsFlyerTracker.TrackingEvent.af_tutorial_end, Level.ToString());
		}

		internal void TrackPurchase4()
		{
			BeforeLog();
			AppsFlyerTracker.TrackTimelineEvent(AppsFlyerTracker.TrackingEvent.af_purchase, Level.ToString());
		}

		internal void TrackStoneUse3()
		{
			BeforeLog();
			// This is the only pairing in this part that goes through TrackGchTabEvent.
			AppsFlyerTracker.TrackGchTabEvent(AppsFlyerTracker.TrackingEvent.af_stone_use, Level.ToString());
		}

		internal void TrackStageArchieved4()
		{
			BeforeLog();
			AppsFlyerTracker.TrackBootEvent(AppsFlyerTracker.TrackingEvent.af_stage_archieved, Level.ToString());
		}

		internal void TrackStageArchieved5()
		{
			BeforeLog();
			AppsFlyerTracker.TrackUnitSkillInfoEvent(AppsFlyerTracker.TrackingEvent.af_stage_archieved, Level.ToString());
		}

		internal void TrackPurchase5()
		{
			BeforeLog();
			AppsFlyerTracker.TrackSkillEffectEvent(AppsFlyerTracker.TrackingEvent.af_purchase, Level.ToString());
		}

		internal void TrackAccountMake5()
		{
			BeforeLog();
			AppsFlyerTracker.TrackPurchaseEvent(AppsFlyerTracker.TrackingEvent.af_accountmake, Level.ToString());
		}

		internal void TrackTutorial4()
		{
			BeforeLog();
			AppsFlyerTracker.TrackWaveRewardEvent(AppsFlyerTracker.TrackingEvent.af_tutorial, Level.ToString());
		}

		internal void TrackLevelAchieved3()
		{
			BeforeLog();
			AppsFlyerTracker.TrackPaymentRetryEvent(AppsFlyerTracker.TrackingEvent.af_level_achieved, Level.ToString());
		}

		internal void TrackStageArchieved6()
		{
			BeforeLog();
			AppsFlyerTracker.TrackOpenMenuEvent(AppsFlyerTracker.TrackingEvent.af_stage_archieved, Level.ToString());
		}

		internal void TrackTutorialEnd5()
		{
			BeforeLog();
			AppsFlyerTracker.TrackBootEvent(AppsFlyerTracker.TrackingEvent.af_tutorial_end, Level.ToString());
		}

		internal void TrackAccountMake6()
		{
			BeforeLog();
			// Makes the same call as TrackAccountMake7.
			AppsFlyerTracker.TrackSkillEffectEvent(AppsFlyerTracker.TrackingEvent.af_accountmake, Level.ToString());
		}

		internal void TrackTutorial5()
		{
			BeforeLog();
			// TrackStoneUseEvent carries af_tutorial here, af_purchase in TrackPurchase3 and
			// af_accountmake in TrackAccountMake4, so the tracker method's name does not decide
			// which event is sent.
			AppsFlyerTracker.TrackStoneUseEvent(AppsFlyerTracker.TrackingEvent.af_tutorial, Level.ToString());
		}

		internal void TrackAccountMake7()
		{
			BeforeLog();
			AppsFlyerTracker.TrackSkillEffectEvent(AppsFlyerTracker.TrackingEvent.af_accountmake, Level.ToString());
		}

		internal void TrackTutorialEnd6()
		{
			BeforeLog();
			AppsFlyerTracker.TrackMovieEvent(AppsFlyerTracker.TrackingEvent.af_tutorial_end, Level.ToString());
		}

		internal void TrackAccountMake8()
		{
			BeforeLog();
			AppsFlyerTracker.TrackBootEvent(AppsFlyerTracker.TrackingEvent.af_accountmake, Level.ToString());
		}

		internal void TrackTutorialEnd7()
		{
			BeforeLog();
			AppsFlyerTracker.TrackMovieEvent(AppsFlyerTracker.TrackingEvent.af_tutorial_end, Level.ToString());
		}

		internal void TrackStageArchieved7()
		{
			BeforeLog();
			// Uses the same tracker method and event as TrackStageArchieved1 and
			// TrackStageArchieved5, so the three methods make identical calls.
			AppsFlyerTracker.TrackUnitSkillInfoEvent(AppsFlyerTracker.TrackingEvent.af_stage_archieved, Level.ToString());
		}
	}
}
