/*
 * Samples frame rate, GC and memory figures and, when DebugManager's display flag is on and
 * Browser.IsClosed holds, draws them as yellow text over a box at the top left of the screen.
 * Update feeds the frame-rate sample, OnGUI refreshes the memory fields and then builds the text
 * from them, so the figures shown are the values read just before drawing. Start forces a first
 * frame-rate sample.
 */
using UnityEngine;
using UnityEngine.Profiling;
using System;
using System.Text;

public class DebugProfileStats : MonoBehaviour
{
	private int lineCount;
	
	// performance monitoring datas
	private long usedMemory;
	private long maxUsedMemory;
	private float lastCollectTime;
	private float lastCollectionCount;
	private float collectInterval;
	private float lastCollectDelta;
	private float fps;
	private float fpsTimer;
	private long allocRate;
	private long lastAllocMemory;
	/// <summary>
	/// Starting far in the past lets the first memory update pass the 0.3 s check at once; that
	/// first rate is all memory in use, since lastAllocMemory starts at zero.
	/// </summary>
	private float lastAllocCheckTime = -9999f;
	
	// refresh the fps twice per sec
   
	// define bytes
	private const int BytesPerKB = 1024;
	private const int BytesPerMB = BytesPerKB * BytesPerKB;
	
	
	void OnGUI() {
		// Runs on every GUI event, before the display check, so the peak and GC figures keep
		// updating while nothing is drawn.
		UpdateMemoryInfo();
		
		if (IsDisplayEnabled())
		{
			DrawDebugInfo();
		}
	}
	
	// Get the delta time at each call
	void Update() {
		UpdateFps(false);
	}
	
	void Start ()
	{
		useGUILayout=false;
		fpsTimer=0f;
		UpdateFps(true);
	}
	
	void UpdateMemoryInfo()
	{
		// perf monitoring update
		int collectionCount=System.GC.CollectionCount(0);
		// A changed gen-0 count means at least one collection happened since the last check. The
		// interval is measured from the previous detected collection, or from startup for the
		// first one.
		if (lastCollectionCount != collectionCount)
		{
			lastCollectionCount=collectionCount;
			collectInterval=GameTime.RealtimeSinceStartup-lastCollectTime;
			lastCollectTime=GameTime.RealtimeSinceStartup;
			lastCollectDelta=GameTime.DeltaTime;
		}
		
		usedMemory= System.GC.GetTotalMemory(false);
		
		if (usedMemory>maxUsedMemory) 
			maxUsedMemory=usedMemory;
		
		// allocation rate updating
		if (GameTime.RealtimeSinceStartup - lastAllocCheckTime > 0.3f)
		{
			long lUsed=usedMemory-lastAllocMemory;
			lastAllocMemory=usedMemory;
			
			lastAllocCheckTime = GameTime.RealtimeSinceStartup;
			
			if (lUsed >= 0) 
				allocRate=lUsed;
				
		}
	}
	
	void UpdateFps(bool force = false)
	{
		// The timer counts down by frame time. When it runs out, fps comes from that one frame's
		// delta, so a delta of 0.02 s gives 50, and that value holds for the next half second.
		fpsTimer -= GameTime.DeltaTime;
		if(force || fpsTimer <= 0f){
			fps = 1f/GameTime.DeltaTime;
			fpsTimer = 0.5f;
		}
	}
	
	bool IsDisplayEnabled()
	{
		return DebugManager.IsEnableState(DebugManager.DebugFlags.EnableDebug_DispAll) && Browser.IsClosed;
	}
	
	void DrawDebugInfo ()
	{
		StringBuilder stb= new StringBuilder();
		// lineCount sets the height of the background box, so every line added to the text must
		// increment it.
		lineCount=0;

		if (DebugManager.IsEnableState(DebugManager.DebugFlags.EnableDebug_DispFps))
		{
			stb.Append("FPS:" +fps.ToString("0.0")).AppendLine();
			lineCount++;
		}
		if (DebugManager.IsEnableState(DebugManager.DebugFlags.EnableDebug_DispMemory))
		{
			stb.Append("Used Mem:" +(usedMemory/(float)BytesPerMB).ToString("0.00")+" MB").AppendLine();
			lineCount++;
			
			stb.Append("Max Used Mem:" +(maxUsedMemory/(float)BytesPerMB).ToString("0.00")+" MB").AppendLine();
			lineCount++;

			stb.Append("Used Prog Heap:" +((float)UnityEngine.Profiling.Profiler.usedHeapSize/BytesPerMB).ToString("0.00")+" MB").AppendLine();
			lineCount++;

			stb.Append("Mono Used:" +((float)UnityEngine.Profiling.Profiler.GetMonoUsedSize()/BytesPerMB).ToString("0.00")+" MB").AppendLine();
			lineCount++;

			stb.Append("Mono Heap:" +((float)UnityEngine.Profiling.Profiler.GetMonoHeapSize()/BytesPerMB).ToString("0.00")+" MB").AppendLine();
			lineCount++;
			
			stb.Append("Total Alloc Mem:" +((float)UnityEngine.Profiling.Profiler.GetTotalAllocatedMemory()/BytesPerMB).ToString("0.00")+" MB").AppendLine();
			lineCount++;

            stb.Append("System Memory:"+SystemInfo.systemMemorySize+" MB").AppendLine();
			lineCount++;
		}
		if (DebugManager.IsEnableState(DebugManager.DebugFlags.EnableDebug_DispSubMemory))
		{
			stb.Append("Total Reserved Mem:" +((float)UnityEngine.Profiling.Profiler.GetTotalReservedMemory()/BytesPerMB).ToString("0.00")+" MB").AppendLine();
			lineCount++;

			stb.Append("Total Unused Res-Mem:" +((float)UnityEngine.Profiling.Profiler.GetTotalUnusedReservedMemory()/BytesPerMB).ToString("0.00")+" MB").AppendLine();
			lineCount++;
			
            stb.Append("Graphic Memory:"+SystemInfo.graphicsMemorySize+" MB").AppendLine();
			lineCount++;
		}

		
		if (DebugManager.IsEnableState(DebugManager.DebugFlags.EnableDebug_DispGC))
		{
			stb.Append("Allocation rate:" +(allocRate/(float)BytesPerMB).ToString("0.00")+" MB").AppendLine();
			lineCount++;

			stb.Append("Collection frequency:" +collectInterval.ToString("0.00")+" s").AppendLine();
			lineCount++;
			
			stb.Append("Last collect delta:" +lastCollectDelta.ToString("0.000")+" s (" +(1f/lastCollectDelta).ToString("0.0")+" fps)").AppendLine();
			lineCount++;
		}
		
		
		if (DebugManager.IsEnableState(DebugManager.DebugFlags.EnableDebug_DispBuildTime))
		{
			// Adds one line of box height without adding any text.
			lineCount++;
		}
		
		// Scales text to a 960 px reference height, so a 1920 px screen gives scale 2 and a 64 pt
		// font.
		float scale=Screen.height/960.0f;
		GUIStyle style= new GUIStyle(GUI.skin.label);
		style.fontSize=(int)(32*scale);
		style.alignment = TextAnchor.UpperLeft;
		style.normal.textColor=Color.yellow;
		
		// Each line gets fontSize plus 2.5 px of box height. The label starts one font size down
		// from the top.
		GUI.Box(new Rect(0,0,Screen.width,(style.fontSize+2.5f)* lineCount), GUIContent.none);
		
		GUI.Label(new Rect(5,style.fontSize,Screen.width,Screen.height), stb.ToString(), style);
	}
}
