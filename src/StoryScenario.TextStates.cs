/*
 * Defines two nested state enums whose default zero value is None.
 */
using UnityEngine;

public partial class StoryScenario : MonoBehaviour
{
 	public enum TextState{
		None = 0,
		Play,
		End,
	}

	public enum ScenarioPlayState{
		None = 0,
		Play,
		End,
	}
}
