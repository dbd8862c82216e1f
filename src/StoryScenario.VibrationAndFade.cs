/*
 * Coroutine enumerators for StoryScenario, each keeping its progress in State, where -1 means
 * finished. The vibration loop buzzes the handheld device about every half second until Duration
 * has elapsed. Dispose sets State to -1 so later MoveNext calls return false, and Reset is not
 * supported.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public partial class StoryScenario : MonoBehaviour
{
private sealed partial class VibrationEnumerator : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
{
internal float Duration;
internal float Elapsed;
internal float NextVibrateTime;
internal object CurrentItem;
internal bool StopRequested;
internal int State;
object System.Collections.Generic.IEnumerator<object>.Current
{
[System.Diagnostics.DebuggerHiddenAttribute]
get
{
return CurrentItem;
}
}
public bool MoveNext()
{
// State is cleared to -1 before the switch, so any unknown state ends the sequence; 0 starts fresh
// and 1 resumes.
uint state = (uint)State;
State = -1;
switch (state)
{
case 0:
Elapsed = 0f;
NextVibrateTime = 0f;
break;
case 1:
break;
default:
return false;
}
if (Elapsed < Duration)
{
Elapsed += GameTime.DeltaTime;
// The device vibrates on the first frame with positive elapsed time, then at most once per half
// second; with 16 ms frames, Elapsed 0.016 exceeds 0, so the next vibration waits until 0.516.
if (Elapsed > NextVibrateTime)
{
Handheld.Vibrate();
NextVibrateTime = Elapsed + 0.5F;
}
CurrentItem = null;
// If a stop was requested, State stays -1, so this yield is the last.
if (!StopRequested)
{
State = 1;
}
return true;
}
State = -1;
return false;
}
[System.Diagnostics.DebuggerHiddenAttribute]
public void Reset()
{
throw new System.NotSupportedException();
}
[System.Diagnostics.DebuggerHiddenAttribute]
public void Dispose()
{
StopRequested = (true);
State = -1;
}
[System.Diagnostics.DebuggerHiddenAttribute]
public VibrationEnumerator()
{
}
object System.Collections.IEnumerator.Current
{
[System.Diagnostics.DebuggerHiddenAttribute]
get
{
return CurrentItem;
}
}
}
private sealed partial class FadeLoop : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object> {
internal int SavedCommandIndex;
internal float Duration;
internal Color TargetColor;
internal Coroutine RunningCoroutine;
internal float Elapsed;
internal float FadeDuration;
internal StoryScenario Owner;
internal object CurrentItem;
internal bool IsDisposed;
internal int State;
private FadeContext Callbacks;
object System.Collections.Generic.IEnumerator<object>.Current
{
get
{
return CurrentItem;
}
}
object System.Collections.IEnumerator.Current
{
get
{
return CurrentItem;
}
}
public bool MoveNext()
{
State = -1;
return false;
}
public void Reset()
{
throw new System.NotSupportedException();
}
public void Dispose()
{
IsDisposed = true;
State = -1;
}
}
private sealed class FadeContext
{
}
}
