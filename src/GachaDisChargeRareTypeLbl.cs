/*
 * Holds the m_RareNameLbls and m_RareValueLbls Text arrays as one serializable, inspector-editable
 * group.
 */
using UnityEngine;

[System.Serializable]
public class GachaDisChargeRareTypeLbl
{
    public UnityEngine.UI.Text[] m_RareNameLbls;
    public UnityEngine.UI.Text[] m_RareValueLbls;
}
