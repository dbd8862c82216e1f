/*
 * OpenKeyboard casts these values numerically to TouchScreenKeyboardType, so the member order must
 * match.
 */
using UnityEngine;

public partial class InputManager : SingletonMonoBehaviour<InputManager>
{
#region CallMethod
	/// <summary>
	/// TouchScreenKeyboardTypeの複製
	/// </summary>
	public enum KeyboardType
	{
		Default,
		ASCIICapable,
		NumbersAndPunctuation,
		URL,
		NumberPad,
		PhonePad,
		NamePhonePad,
		EmailAddress,
	}
#endregion
}
