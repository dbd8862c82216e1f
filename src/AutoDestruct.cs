/*
 * Destroys its GameObject once count is zero or below, after handing itself to every
 * AutoDestructChecker on that object and calling AdTargetInit on each.
 */
using UnityEngine;

public class AutoDestruct : MonoBehaviour
{
    public int count;

    private void Awake()
    {
        count = 0;
        AutoDestructChecker[] componets = this.GetComponents<AutoDestructChecker>();
        for (int i = componets.Length - 1; i >= 0; i--)
        {
            componets[i].SetAutoDestruct(this);
            componets[i].AdTargetInit();
        }
    }

    private void LateUpdate()
    {
        // This runs after all Update calls each frame, so with count still zero the object goes in
        // its first frame.
        if (count <= 0)
        {
            Object.Destroy(this.gameObject);
        }
    }
}
