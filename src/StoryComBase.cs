using UnityEngine;

/// <summary>
/// Base class for story scene scripts.
/// </summary>
public class StoryComBase : MonoBehaviour
{
    /// <summary>
    /// Called when the touch text has ended.
    /// </summary>
    public virtual void OnTouchTextEnd()
    {
    }
}
