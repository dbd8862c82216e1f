// Stand-in for the Unity engine: Animator. Nothing is animated: Play/SetTrigger/SetBool start a
// state whose normalizedTime rises from 0 to past 1 over about a second of game time (a default
// state the host's table gives may last longer), so "wait for the animation to end" loops end; a
// trigger or bool enters the state that the host's table says it leads to, else one of its name. As
// in Unity, an Animator starts its default state again when its object becomes active.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		internal int fullHash, shortHash;
		internal float time;
		public int fullPathHash { get { return fullHash; } }
		public float normalizedTime { get { return time; } }
		public bool IsName(string name) { int h = Animator.StringToHash(name); return h == fullHash || h == shortHash; }
	}

	public class Animator : Behaviour
	{
		internal const float StateLength = 1f;
		private readonly Dictionary<int, bool> bools = new Dictionary<int, bool>();
		private string state = "Entry";
		private string defaultState = "Entry";
		private float defaultLength = StateLength;
		private float stateLength = StateLength;
		private float stateStart;
		/// <summary>The states that triggers and bools lead to (the controller's transitions), from the host's
		/// table; any other one enters a state of its own name.</summary>
		internal IDictionary<string, string> moves = new Dictionary<string, string>();

		public float speed { get; set; } = 1f;

		public static int StringToHash(string name)
		{
			// FNV-1a: a fixed hash for a state or parameter name.
			unchecked
			{
				int h = (int)2166136261;
				foreach (char c in name ?? "") { h ^= c; h *= 16777619; }
				return h;
			}
		}

		/// <summary>The default state: "State", or "State:seconds" for one that lasts longer than a second.</summary>
		internal void StartIn(string stateName)
		{
			int colon = stateName.IndexOf(':');
			defaultState = colon < 0 ? stateName : stateName.Substring(0, colon);
			defaultLength = colon < 0 ? StateLength : float.Parse(stateName.Substring(colon + 1), System.Globalization.CultureInfo.InvariantCulture);
			Rebind();
		}

		/// <summary>The object became active: the default state starts again.</summary>
		internal void Rebind()
		{
			Enter(defaultState, 0f);
			stateLength = defaultLength;
		}

		private void Enter(string stateName, float normalizedTime)
		{
			state = stateName;
			stateLength = StateLength;
			stateStart = Time.time - normalizedTime * StateLength;
		}

		public void Play(string stateName) { Play(stateName, -1, 0f); }
		public void Play(string stateName, int layer, float normalizedTime) { Enter(stateName, float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime); }
		public void Play(int stateNameHash) { Play(stateNameHash, -1, 0f); }
		public void Play(int stateNameHash, int layer, float normalizedTime) { Enter("#" + stateNameHash, float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime); }
		public void SetTrigger(string name) { Enter(moves.TryGetValue(name, out string to) ? to : name, 0f); }
		public void SetBool(string name, bool value) { bools[StringToHash(name)] = value; SetTrigger(name); }
		public bool GetBool(string name) { return bools.TryGetValue(StringToHash(name), out bool v) && v; }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			int full, shortHash;
			if (state.StartsWith("#")) full = shortHash = int.Parse(state.Substring(1));
			else
			{
				full = StringToHash(state.Contains(".") ? state : "Base Layer." + state);
				shortHash = StringToHash(state.Substring(state.LastIndexOf('.') + 1));
			}
			float elapsed = (Time.time - stateStart) * (speed == 0f ? 0f : speed);
			return new AnimatorStateInfo { fullHash = full, shortHash = shortHash, time = elapsed / stateLength };
		}
	}
}
