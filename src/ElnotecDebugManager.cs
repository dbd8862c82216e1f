/*
 * Each frame, touch check 3 or the Z key flips debugCommandFlag and runs the display checks; the
 * first instance persists across scene loads.
 */
using UnityEngine;

[RequireComponent (typeof(DebugManager))]
public class ElnotecDebugManager : SingletonMonoBehaviour<ElnotecDebugManager> {

	public bool debugCommandFlag;

	// Use this for initialization
	void Start () {
		debugCommandFlag = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (InputManager.IsTouch(3))
		{
			DispFps();
			DispBuildTime();
			debugCommandFlag = ! debugCommandFlag;
		}	
		
		if(Input.GetKeyDown(KeyCode.Z))
		{
			DispFps();
			DispBuildTime();
			debugCommandFlag = ! debugCommandFlag;
		}	

	}

	void DispFps()
	{
		if (DebugManager.IsEnableState(DebugManager.DebugFlags.EnableDebug_DispFps))
		{			
		}
	}
	
	void DispBuildTime()
	{
		if (DebugManager.IsEnableState(DebugManager.DebugFlags.EnableDebug_DispBuildTime))
		{			
		}
	}

	void Awake () {
		bool hadInstance = HasInstance;
		base.Awake();
		// Persists only if no instance existed before base.Awake but one does after, so a later
		// duplicate is not kept.
		if (!hadInstance && HasInstance) {
			DontDestroyOnLoad(this);
		}
	}
}
