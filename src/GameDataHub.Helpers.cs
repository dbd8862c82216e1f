using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class GameDataHub
{
	/// <summary>
	/// Looks only at layer 0: true once the current state is stateHash and its normalizedTime has
	/// reached time. A null animator gives false.
	/// </summary>
	public static bool IsAnimationReached(Animator animator, int stateHash, float time)
	{
		if (animator != null)
		{
			AnimatorStateInfo currentAnimatorStateInfo = animator.GetCurrentAnimatorStateInfo(0);
			if (currentAnimatorStateInfo.fullPathHash == stateHash && currentAnimatorStateInfo.normalizedTime >= time)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The first chara message of the character with the given message type, or null.
	/// </summary>
	public static CharaMessage FindMasterRecordByKey(uint charaId, int messageType)
	{
		CharaMessage[] messages = MasterDataTable<CharaMessage>.GetAllRecords();
		if (messages != null)
		{
			for (int i = 0; i < messages.Length; i++)
			{
				if (messages[i].CharaId == charaId && messages[i].MessageType == messageType)
				{
					return messages[i];
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Every line break (CR LF, LF or CR) becomes replacement.
	/// </summary>
	public static string ReplaceNewlines(string text, string replacement)
	{
		if (string.IsNullOrEmpty(text))
		{
			return text;
		}
		return text.Replace("\r\n", replacement).Replace("\n", replacement).Replace("\r", replacement);
	}

	/// <summary>
	/// Splits a URL query ("?a=1&b=2", with or without the leading '?') into unescaped pairs. A key
	/// without '=' gets an empty value; a repeated key keeps the last value.
	/// </summary>
	public static Dictionary<string, string> ParseQueryString(string query)
	{
		Dictionary<string, string> result = new Dictionary<string, string>();
		if (string.IsNullOrEmpty(query))
		{
			return result;
		}
		if (query[0] == '?' || query[0] == '#')
		{
			query = query.Substring(1);
		}
		string[] pairs = query.Split('&');
		for (int i = 0; i < pairs.Length; i++)
		{
			if (pairs[i].Length == 0)
			{
				continue;
			}
			int index = pairs[i].IndexOf('=');
			string key = (index < 0) ? pairs[i] : pairs[i].Substring(0, index);
			string value = (index < 0) ? string.Empty : pairs[i].Substring(index + 1);
			result[Uri.UnescapeDataString(key)] = Uri.UnescapeDataString(value);
		}
		return result;
	}

	/// <summary>
	/// Sets every counter that a user update fills back to 0.
	/// </summary>
	public static void ResetCounters()
	{
		GameDataHub.Tier = 0;
		GameDataHub.ItemIndex = 0;
		GameDataHub.RankIndex = 0;
		GameDataHub.FrameId = 0;
		GameDataHub.Slot = 0;
		GameDataHub.LastItemValue = 0;
	}

	/// <summary>
	/// Saves every file of the session in turn (save, backup, user, data-connect), each write
	/// waiting for the one before, then calls OnDone. Results are not checked.
	/// </summary>
	private sealed class FlowStateMachine : IEnumerator
	{
		internal ActivationHost Controller;

		internal Action OnDone;

		private int step;

		private bool waiting;

		public object Current
		{
			get
			{
				return null;
			}
		}

		public bool MoveNext()
		{
			while (!waiting)
			{
				switch (step++)
				{
				case 0:
					waiting = true;
					Controller.BeginRefresh(StepDone);
					break;
				case 1:
					waiting = true;
					Controller.BeginExport(StepDone);
					break;
				case 2:
					waiting = true;
					Controller.BeginIndexLoad(StepDone);
					break;
				case 3:
					waiting = true;
					Controller.BeginInitialize(StepDone);
					break;
				case 4:
					if (OnDone != null)
					{
						OnDone();
					}
					return false;
				default:
					return false;
				}
			}
			return true;
		}

		private void StepDone(bool result)
		{
			waiting = false;
		}

		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// An iterator that ends at once, for requests whose failure needs no handling.
	/// </summary>
	private sealed class EmptyEnumerator2 : IEnumerator
	{
		public object Current
		{
			get
			{
				return null;
			}
		}

		public bool MoveNext()
		{
			return false;
		}

		public void Reset()
		{
		}
	}

	/// <summary>
	/// Holds the caller's handler for a follow result popup.
	/// </summary>
	private sealed class ErrorCallbackHolder
	{
		internal Action<FriendStatus> CEIOJNAJCKC;
	}

	/// <summary>
	/// Passes the parsed follow result to the caller's handler when the popup closes.
	/// </summary>
	private sealed class ErrorCodeContext
	{
		internal ErrorCallbackHolder ECPFHINDEOO;

		internal FriendStatus FMLHJBOJHCP;

		internal void LJMOKEHGAHJ()
		{
			if (ECPFHINDEOO.CEIOJNAJCKC != null)
			{
				ECPFHINDEOO.CEIOJNAJCKC(FMLHJBOJHCP);
			}
		}
	}

	/// <summary>
	/// Opens the sign-in page once the player has confirmed; PageCallback saves the session when
	/// the server has answered.
	/// </summary>
	private sealed class ConfirmPopupContext
	{
		internal Action<ActivationHost, Action> PageCallback;

		internal bool IsSilent;

		internal void OpenRegistPage8()
		{
			IxnetecConnect.PageOpen(IxnetecConnect.AuthorizeMode.REGIST, PageCallback, IsSilent);
		}

		internal void OpenConnectPage()
		{
			IxnetecConnect.PageOpen(IxnetecConnect.AuthorizeMode.CONNECT, PageCallback, IsSilent);
		}
	}
}
