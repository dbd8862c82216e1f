using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

public class UtilPressButton : MonoBehaviour, IPointerDownHandler,IPointerUpHandler
{
     private float m_PressTime;

     private bool m_IsPressing;

     private bool m_IsLongTapped;

     [NonSerialized]private UtilScrollRectEx m_ParentScrollRect;
     public UtilScrollRectEx ParentScrollRect { get{return m_ParentScrollRect;} set{m_ParentScrollRect = value;} }

    [SerializeField]
    private UnityEngine.Events.UnityEvent m_OnLongTapEvent = new UnityEngine.Events.UnityEvent();

    [SerializeField]
    private UnityEngine.Events.UnityEvent m_OnTapEvent = new UnityEngine.Events.UnityEvent ();

    [SerializeField]
    private float m_IntervalVal = 0.5f;

    private void        Update ()
    {


        // The countdown runs every frame, pressed or not; only m_IsPressing gates the long tap.
        // With the default 0.5, a hold fires it about half a second after OnPointerDown.
        m_PressTime -= GameTime.DeltaTime;
        if(m_IsPressing && m_PressTime < 0)
        {
        	m_IsPressing = false;
            if (null != m_OnLongTapEvent)
            {
                
                if (!m_IsLongTapped)
                {
                    m_OnLongTapEvent.Invoke();
                    m_IsLongTapped = true;
                }
            }
        }


	}
    public void         EndPress ()
    {


        m_IsLongTapped = true;
        m_IsPressing = false;
        m_PressTime = m_IntervalVal;


    	}
    public void       OnPointerUp (PointerEventData eventData)
    {


        // Any UtilScrollRectEx found in the scene is cached as the parent, not only an enclosing
        // one; if none exists the drag check is skipped. A drag release returns early, so EndPress is
        // skipped and the press stays armed.
        UtilScrollRectEx scrollRect = ParentScrollRect ?? (ParentScrollRect = UnityEngine.Object.FindObjectOfType<UtilScrollRectEx>());
        if (scrollRect != null && scrollRect.IsDrag (this))
        {
        	
        	return;
        }

        // m_IsPressing is false once a long tap fired, so the release after a long tap never also
        // fires the tap.
        if (!m_IsLongTapped && m_OnTapEvent != null && m_IsPressing)
        {
            m_OnTapEvent.Invoke();
        }
        EndPress ();
    }

    public void         OnPointerDown (UnityEngine.EventSystems.PointerEventData eventData)
    {


        m_IsPressing = true;
        m_IsLongTapped = false;
        m_PressTime = m_IntervalVal;

        // The scroll rect records the press now, so a drag past its threshold cancels it before
        // the long tap fires.
        UtilScrollRectEx scrollRect = ParentScrollRect ?? (ParentScrollRect = UnityEngine.Object.FindObjectOfType<UtilScrollRectEx>());
        if (scrollRect != null)
            scrollRect.IsDrag (this);


    }
}
