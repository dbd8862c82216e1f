/*
 * Keeps a stack of back-key actions and runs the top one on the frame Escape is pressed, which
 * InputManager.Update polls whenever no keyboard is open. Push and both Pop overloads maintain the
 * stack, while the two lock flags decide whether OnClick may act.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public partial class InputManager : SingletonMonoBehaviour<InputManager>
{
    // 戻る機能
    public class BackKeyHandler
    {
        private Stack<Action> actions;

		private bool isLocked;
		private bool IsLocked {
			get { return isLocked; }
			set { isLocked = value; }
		}
        
		private bool isPopupLocked;
		private bool IsPopupLocked {
			get { return isPopupLocked; }
			set { isPopupLocked = value; }
		}
        
        public BackKeyHandler()
        {
            actions = new Stack<Action>();
            IsLocked = false;
			// Popup lock starts true, so by default the general lock or the touch guard blocks the
			// back key entirely.
			IsPopupLocked = true;
        }
        
        /**
         * 戻る関数を登録する<br/>
         */
        public void Push(Action action)
        {
            actions.Push(action);
        }

        /**
         * 登録した戻る関数を取り除く<br>
         */
        public void Pop()
        {
            if(actions.Count == 0) {
                return;
            }
            actions.Pop();
        }

        public void Pop(Action action)
        {
            if(actions.Count == 0) {
                return;
            }
            
            // Removes only when the given delegate equals the top entry; otherwise the stack is
            // left unchanged.
            if(actions.Peek() == action) {
                actions.Pop();
            }
        }


        /**
         * 戻る機能<br/>
         */
        public void OnClick()
        {
			if(IsLocked == true || ScreenManager.TouchGuardEnabled == true) {
				// The general lock and touch guard block only while popup lock is true; with it
				// false, the action still runs.
				if(IsPopupLocked == true) {
					return;
				}
			}
            if(actions.Count > 0 && Input.GetKeyDown(KeyCode.Escape)) {
                // Peek leaves the action registered, so repeated presses rerun it until it is
                // popped.
                Action topAction = actions.Peek();
                if(topAction != null) {
                    topAction();
                }
            }
        }

        /**
         * 戻るボタンロック<br/>
         * @param locked ロック状態
         */
        public void SetLocked(bool locked)
        {
            IsLocked = locked;
        }
		
        /**
         * 戻るボタンロック<br/>
         * @param locked ロック状態
         */
        public void SetPopupLocked(bool locked)
        {
			IsPopupLocked = locked;
        }
        
        /**
         * 登録した戻る関数をすべて破棄する<br/>
         */
        public void Clear()
        {
            actions.Clear();
        }
    }
}
