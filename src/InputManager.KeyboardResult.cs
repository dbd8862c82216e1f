/*
 * Carries the entered text and stage status that OpenKeyboard passes to its callback at each step.
 */
using UnityEngine;

public partial class InputManager : SingletonMonoBehaviour<InputManager>
{
    public class KeyboardResult
    {
        public enum KeyboardStatus
        {
            None,
            Start,
            Input,
            /// <summary>
            /// Set when the keyboard goes inactive before done; Text then stays empty.
            /// </summary>
            CloseInterruption,
            CloseCancel,
            CloseOK,
            /// <summary>
            /// Set when a keyboard is already visible; the visibility flag is then left unchanged.
            /// </summary>
            CloseError_CalledDouble,
        }

        /// <summary>
        /// 入力テキスト
        /// </summary>
		private string text;
		public string Text {
			get { return text; }
			set { text = value; }
		}

        /// <summary>
        /// リターンコード
        /// </summary>
        KeyboardStatus status;
        public KeyboardResult.KeyboardStatus Status {
			get { return status; }
			set { status = value; }
		}
    }

}
