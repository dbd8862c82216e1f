/*
 * Turns a drag on a UI graphic into one of four direction events. Starting a drag launches a
 * coroutine that keeps positionOnStart one frame behind the mouse. Ending the drag stops that
 * coroutine and compares the current mouse position with the stored one, so only the last frame's
 * motion counts. The larger axis of that motion picks which event fires.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;
[RequireComponent(typeof(Graphic))]
public class UIFlipTrigger : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    [SerializeField, Header("--上にフリップした時のイベント")]
    private UnityEvent m_OnFlipUp;
    [SerializeField, Header("--下にフリップした時のイベント")]
    private UnityEvent m_OnFlipDown;
    [SerializeField, Header("--左にフリップした時のイベント")]
    private UnityEvent m_OnFlipLeft;
    [SerializeField, Header("--右にフリップした時のイベント")]
    private UnityEvent m_OnFlipRight;
    Vector2 positionOnStart;
    /// <summary>
    /// Handle to the running tracker; it is stopped before a new drag begins so only one coroutine
    /// updates positionOnStart.
    /// </summary>
    Coroutine flipCheckCoroutine = null;
    public UnityEvent LeftFlipEvent
    {
        get { return m_OnFlipLeft; }
    }
    public UnityEvent UpFlipEvent
    {
        get { return m_OnFlipUp; }
    }
    public UnityEvent RightFlipEvent
    {
        get { return m_OnFlipRight; }
    }
    public UnityEvent DownFlipEvent
    {
        get { return m_OnFlipDown; }
    }

    private void Start()
    {

    }




    public void OnBeginDrag(PointerEventData eventData) { if (flipCheckCoroutine != null) { StopCoroutine(flipCheckCoroutine); } flipCheckCoroutine = StartCoroutine(MouseDownCheck()); }
    IEnumerator MouseDownCheck()
    {
        Vector2 posi = Vector2.zero;

        positionOnStart = Input.mousePosition;

        while (true)
        {
            posi = Input.mousePosition;
            yield return null;

            // This is assigned after the yield, so it holds the mouse position from the previous
            // frame.
            positionOnStart = posi;
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        StopCoroutine(flipCheckCoroutine);
        // Movement as a fraction of the longer screen side; on a 1920x1080 screen, 0.01 means
        // about 19.2 pixels.
        var distance = Vector2.Distance(positionOnStart, Input.mousePosition) / Mathf.Max(Screen.width, Screen.height);

        if (distance >= 0.01f)
        {
            var swipeVector = (Vector2)Input.mousePosition - positionOnStart;

            // When both axes move by the same amount, the horizontal branch is used.
            if (Mathf.Abs(swipeVector.y) > Mathf.Abs(swipeVector.x))
            {
                // Input.mousePosition y grows upward, so upward motion invokes DownFlipEvent here;
                // below, negative x invokes RightFlipEvent.
                if (swipeVector.y > 0)
                {
                    DownFlipEvent.Invoke();

                }
                else
                {
                    UpFlipEvent.Invoke();
                }
            }
            else
            {
                if (swipeVector.x < 0)
                {
                    RightFlipEvent.Invoke();
                }
                else
                {
                    LeftFlipEvent.Invoke();
                }
            }
        }
    }
}
