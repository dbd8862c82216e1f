/*
 * A ScrollRect that tracks whether a drag is under way and ends a child UtilPressButton's press
 * once the pointer moves past DragThreshold from the drag start. On Start it sets itself as
 * ParentScrollRect on each UtilPressButton found beneath it; a button then calls IsDrag to
 * register itself and read the drag state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UtilScrollRectEx : ScrollRect {
    public bool IsDragging { get; private set; }
    private const float DragThreshold = 20;
    private Vector2 m_BeginDragPosition;
    private UtilPressButton m_PressButton;

    private void Start() {

        base.Start();

        // GetComponentsInChildren skips inactive objects by default, so buttons inactive at Start
        // stay unlinked.
        UtilPressButton[] buttons = GetComponentsInChildren<UtilPressButton>();
        for (int i = 0; i < buttons.Length; i++) {
            buttons[i].ParentScrollRect = this;
        }
    }
    public override void OnDrag(PointerEventData eventData) {

        base.OnDrag(eventData);

        // Measured from the drag start, so movement past 20 units cancels the press while the
        // drag state stays set.
        float distance = Vector2.Distance(m_BeginDragPosition, eventData.position);
        if (distance > DragThreshold && m_PressButton) {
            m_PressButton.EndPress();
            m_PressButton = null;
        }
    }
    public bool IsDrag(UtilPressButton button) {

        // The button is stored whether or not a drag is running, so a later OnDrag or DragReset
        // can end its press.
        m_PressButton = button;
        if (IsDragging) {
            return true;
        }
        return false;
    }
    public override void OnBeginDrag(PointerEventData eventData) {

        base.OnBeginDrag(eventData);
        m_BeginDragPosition = eventData.position;
        IsDragging = true;
    }
    public override void OnEndDrag(PointerEventData eventData) {

        base.OnEndDrag(eventData);
        DragReset();
    }
    public void DragReset() {

        IsDragging = false;
        if (m_PressButton)
            m_PressButton.EndPress();

        m_PressButton = null;
    }
}
