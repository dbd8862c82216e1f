// Stand-in for the Unity engine: Animator. Nothing is animated: Play/SetTrigger/SetBool start a
// state whose normalizedTime rises from 0 to past 1 over about a second of game time, so "wait for
// the animation to end" loops end.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		internal int fullHash, shortHash;
		internal float time;
		public int fullPathHash { get { return fullHash; } }
		public int shortNameHash { get { return shortHash; } }
		public int nameHash { get { return fullHash; } }
		public float normalizedTime { get { return time; } }
		public float length { get { return Animator.StateLength; } }
		public bool loop { get { return false; } }
		public bool IsName(string name) { int h = Animator.StringToHash(name); return h == fullHash || h == shortHash; }
	}

	public class Animator : Behaviour
	{
		internal const float StateLength = 1f;
		private readonly Dictionary<int, bool> bools = new Dictionary<int, bool>();
		private string state = "Entry";
		private float stateStart;

		public float speed { get; set; } = 1f;
		public RuntimeAnimatorController runtimeAnimatorController { get; set; }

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

		internal void StartIn(string stateName) { Enter(stateName, 0f); }

		private void Enter(string stateName, float normalizedTime)
		{
			state = stateName;
			stateStart = Time.time - normalizedTime * StateLength;
		}

		public void Play(string stateName) { Play(stateName, -1, 0f); }
		public void Play(string stateName, int layer) { Play(stateName, layer, 0f); }
		public void Play(string stateName, int layer, float normalizedTime) { Enter(stateName, float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime); }
		public void Play(int stateNameHash) { Play(stateNameHash, -1, 0f); }
		public void Play(int stateNameHash, int layer) { Play(stateNameHash, layer, 0f); }
		public void Play(int stateNameHash, int layer, float normalizedTime) { Enter("#" + stateNameHash, float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime); }
		public void SetTrigger(string name) { Enter(name, 0f); }
		public void SetTrigger(int id) { Enter("#" + id, 0f); }
		public void SetBool(string name, bool value) { bools[StringToHash(name)] = value; Enter(name, 0f); }
		public void SetBool(int id, bool value) { bools[id] = value; Enter("#" + id, 0f); }
		public bool GetBool(string name) { return bools.TryGetValue(StringToHash(name), out bool v) && v; }
		public bool GetBool(int id) { return bools.TryGetValue(id, out bool v) && v; }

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
			return new AnimatorStateInfo { fullHash = full, shortHash = shortHash, time = elapsed / StateLength };
		}
	}
}
