/*
 * Gathers the ToggleContents components under this object, orders them by Id, turns one on as the
 * default and forwards every toggle's change callback through the single ToggleChanged event. The
 * array is filled by Start, by an explicit ResetChildReference call, or by the Toggles getter
 * whenever the field is null.
 */
using UnityEngine;

public class ToggleGroupContents : MonoBehaviour {

    [SerializeField, Header("--非アクティブオブジェクトも含めるか")]
    bool m_IncludeInactive = true;

    ToggleContents[] _toggleContentsList;
    public ToggleContents[] Toggles
    {
        get
        {
            if (_toggleContentsList == null)
            {
                ResetChildReference();
            }
            return (_toggleContentsList);
        }
        set
        {
            _toggleContentsList = value; 
        }
    }

    public int ToggleCount
    {
        get
        {
            return Toggles.Length;
        }
    }

    public event System.Action<bool, bool, int> ToggleChanged;

    void Start()
    {
        if (_toggleContentsList == null)
        {
            ResetChildReference();
        }
    }

    public void ResetChildReference(uint defaultIndex = 0)
    {
        _toggleContentsList = GetComponentsInChildren<ToggleContents>(m_IncludeInactive);
        if (_toggleContentsList == null)
        {
            return;
        }
        // After sorting, array positions follow Id order rather than hierarchy order; Ids 3, 1, 2
        // end up at positions 0, 1, 2 as 1, 2, 3.
        System.Array.Sort(Toggles, (a, b) => a.Id - b.Id);
        // An out-of-range default, such as 0 with no children found, returns before Init, so no
        // toggle gets wired to OnToggleValueChanged.
        if (defaultIndex >= _toggleContentsList.Length)
        {
            return;
        }
        Toggles[defaultIndex].ToggleControl.isOn = true;
        for (int i = 0; i < Toggles.Length; i++)
        {
            Toggles[i].Init(OnToggleValueChanged);
        }
    }

    public ToggleContents GetContent(int index)
    {
        return Toggles[index];
    }

    public int GetOnToggleID()
    {
        for (int i = 0; i < Toggles.Length; i++)
        {
            if (Toggles[i].ToggleControl.isOn)
            {
                // Returns the sorted array position of the first toggle that is on, not its Id.
                return i;
            }
        }
        return -1;
    }

    void OnToggleValueChanged(bool isOn, bool changed, int id)
    {
        if (ToggleChanged != null)
        {
            ToggleChanged(isOn, changed, id);
        }
    }
}
