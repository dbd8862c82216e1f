/*
 * Keeps one T in a static slot shared by every subclass for the same T. Awake claims the slot or
 * destroys the newcomer's GameObject, and both Access overloads fill an empty slot by searching
 * the scene.
 */
using UnityEngine;

public abstract class CommonBehaviour<T> : MonoBehaviour where T : MonoBehaviour {
    private static T instance;

    protected CommonBehaviour() {
        return;
    }

    protected virtual void Awake() {
        if (CommonBehaviour<T>.IsHaveInstance()) {
            Debug.LogError((object)("overlapping " + typeof(T) + " instance"));
            Object.Destroy(this.gameObject);
        } else {
            // Stores the first T on this GameObject, which need not be this script.
            CommonBehaviour<T>.instance = GetComponent<T>();
        }
        return;
    }

    public static void Access(System.Action<T> callback) {
        if (!CommonBehaviour<T>.IsHaveInstance()) {
            CommonBehaviour<T>.instance = (T) Object.FindObjectOfType(typeof(T));
            if (!CommonBehaviour<T>.IsHaveInstance()) {
                Debug.LogError((object)("missing " + typeof(T) + " instance"));
                return;
            }
        }
        (callback ?? new System.Action<T>((T target) => {
            return;
        }))(CommonBehaviour<T>.instance);
    }

    public static T Access() {
        if (CommonBehaviour<T>.IsHaveInstance()) {
            return CommonBehaviour<T>.instance;
        }
        CommonBehaviour<T>.instance = (T) Object.FindObjectOfType(typeof(T));
        if (CommonBehaviour<T>.IsHaveInstance()) {
            return CommonBehaviour<T>.instance;
        }
        Debug.LogError((object)("missing " + typeof(T) + " instance"));
        // Yields null, so callers must check.
        return default(T);
    }

    public static bool IsHaveInstance() {
        // Comparing as UnityEngine.Object makes a destroyed component count as missing.
        return (Object) CommonBehaviour<T>.instance != (Object) null;
    }
}
