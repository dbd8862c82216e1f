/*
 * Handles scene changes. LoadSceneCoroutine raises a shared loading flag and loads a blank scene.
 * It then loads the target scene and waits until that scene's Awake stores itself in static state.
 * Finally it hands that scene to onComplete and clears both statics.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public abstract class BaseScene : MonoBehaviour
{
	static BaseScene m_UnityTransitionScene;
	static bool m_IsLoading;

	public SceneName CurrentSceneType
	{
		private set;
		get;
	}

	protected virtual void Awake()
	{
		// Only a scene that a load waits for is recorded; the scene the game starts in is not.
		if (m_IsLoading) {
			m_UnityTransitionScene = this;
		}
	}

	public virtual void Init (Dictionary<string,object> param)
	{
		if (param != null) {
			// A missing "scene_type" entry gives SceneName.None; a null param leaves the property
			// unchanged.
			CurrentSceneType = ParamReader.ReadOrDefault<SceneName> (param,"scene_type",SceneName.None);
		}
	}

	public virtual void OnExit ()
	{
	}



	public static IEnumerator LoadSceneCoroutine(SceneName sceneType,Action<BaseScene> onComplete)
	{
		if (BaseScene.m_UnityTransitionScene != null) {
			UnityEngine.Debug.LogError ("overlapping load coroutine");
			yield break;
		}
		m_IsLoading = true;

		ResourceManager.AllReleaseForce ();

		{
			// ブランク画面に切り替わるまで待つ
			bool isReady = true;
			BlankScene.LoadScene (() => {
				isReady = false;
			});
			yield return new WaitWhile(() => isReady);
		}


		// unityシーンが終わるのを待つ
		SceneLoader.LoadSceneByName(UnitySceneManager.GetSceneNamge(sceneType));
		// Ends once the new scene's Awake, seeing m_IsLoading true, stores itself in
		// m_UnityTransitionScene.
		yield return new WaitWhile(() => m_UnityTransitionScene == null);

		if (onComplete != null) {
			onComplete (m_UnityTransitionScene);
		}
		m_UnityTransitionScene = null;
		m_IsLoading = false;
	}
}
