/*
 * Lays out this object's children on a grid of fixed-size cells in local space, then, for the
 * centre pivot, shifts them so their world bounds are centred on the object. Reposition fills
 * lines of m_MaxPerLine entries and ends in ApplyPivot. Calls made before Start only set
 * m_RepositionNow, which Update consumes once the component has started.
 */
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class GridGroup : MonoBehaviour
{
    public enum GridArrangement
    {
        Horizontal,
        Vertical
    }

    public enum GridPivot
    {
        Start,
        Center
    }

    public GridArrangement m_Arrangement;
    public GridPivot m_Pivot;
    /// <summary>
    /// Cells per row (horizontal) or per column (vertical); zero or less never wraps, so every
    /// child sits on one line.
    /// </summary>
    public int m_MaxPerLine;
    public float m_CellWidth = 200f;
    public float m_CellHeight = 200f;
    public bool m_HideInactive = true;
    public bool m_RepositionNow;
    public bool m_Sorted;
    /// <summary>
    /// Extra offset per line: in horizontal mode x grows by slide.x per row and y by slide.y per
    /// column, while vertical swaps the indices.
    /// </summary>
    public Vector2 m_LineSlide;

    bool m_Started = false;

    /// <summary>
    /// A higher local y sorts first, so lists run top to bottom.
    /// </summary>
    public static int SortVertical(Transform a, Transform b)
    {
        return b.localPosition.y.CompareTo(a.localPosition.y);
    }

    public void Reposition()
    {
        // Before Start the layout is deferred rather than run, so Update performs it after the
        // component has started.
        if (!m_Started)
        {
            m_RepositionNow = true;
            return;
        }

        var myTrans = transform;
        int x = 0;
        int y = 0;

        if (m_Sorted)
        {
            List<Transform> list = new List<Transform>();
            for (int i = 0; i < myTrans.childCount; i++)
            {
                Transform child = myTrans.GetChild(i);
                if (!child) continue;
                if (m_HideInactive && !child.gameObject.activeInHierarchy) continue;
                list.Add(child);
            }
            // Sorted order is by child name, whatever the arrangement.
            list.Sort(SortByName);

            for (int i = 0, imax = list.Count; i < imax; i++)
            {
                Transform t = list[i];
                if (!t.gameObject.activeInHierarchy && m_HideInactive) continue;

                float z = t.localPosition.z;
                // x counts entries within a line and y counts lines; for horizontal, cell 200 and
                // m_MaxPerLine 3, the fourth child gets x 0, y 1 and lands at (0, -200), keeping
                // its z.
                t.localPosition = m_Arrangement == GridArrangement.Horizontal ?
                    new Vector3(m_CellWidth * x, -m_CellHeight * y, z) :
                    new Vector3(m_CellWidth * y, -m_CellHeight * x, z);
                t.localPosition += m_Arrangement == GridArrangement.Horizontal ?
                    new Vector3(m_LineSlide.x * y, m_LineSlide.y * x, 0) :
                    new Vector3(m_LineSlide.x * x, m_LineSlide.y * y, 0);

                // The index is incremented first, so a line holds exactly m_MaxPerLine entries
                // before y advances.
                if (++x >= m_MaxPerLine && m_MaxPerLine > 0)
                {
                    x = 0;
                    y++;
                }
            }
        }
        else
        {
            for (int i = 0; i < myTrans.childCount; i++)
            {
                Transform child = myTrans.GetChild(i);
                if (!child.gameObject.activeInHierarchy && m_HideInactive) continue;

                float z = child.localPosition.z;
                child.localPosition = m_Arrangement == GridArrangement.Horizontal ?
                    new Vector3(m_CellWidth * x, -m_CellHeight * y, z) :
                    new Vector3(m_CellWidth * y, -m_CellHeight * x, z);
                child.localPosition += m_Arrangement == GridArrangement.Horizontal ?
                    new Vector3(m_LineSlide.x * y, m_LineSlide.y * x, 0) :
                    new Vector3(m_LineSlide.x * x, m_LineSlide.y * y, 0);

                if (++x >= m_MaxPerLine && m_MaxPerLine > 0)
                {
                    x = 0;
                    y++;
                }
            }
        }

        ApplyPivot();
    }

    void ApplyPivot()
    {
        var myTrans = transform;
        // With zero or one child no pivot shift is applied.
        if (myTrans.childCount <= 1) return;

        // Bounds use the world positions of every child, including inactive ones, seeded from the
        // first child.
        Vector3 maxBounds = myTrans.GetChild(0).position;
        Vector3 minBounds = myTrans.GetChild(0).position;

        for (int j = 0; j < myTrans.childCount; j++)
        {
            if (maxBounds.x < myTrans.GetChild(j).position.x) maxBounds.x = myTrans.GetChild(j).position.x;
            if (maxBounds.y < myTrans.GetChild(j).position.y) maxBounds.y = myTrans.GetChild(j).position.y;
            if (minBounds.x > myTrans.GetChild(j).position.x) minBounds.x = myTrans.GetChild(j).position.x;
            if (minBounds.y > myTrans.GetChild(j).position.y) minBounds.y = myTrans.GetChild(j).position.y;
        }

        Vector3 diffScreenCenter = Vector3.zero;

        if (m_Pivot == GridPivot.Center)
        {
            Vector3 center = (maxBounds + minBounds) / 2;
            // Children at world x 0 and 400 under a group at 0 give centre 200 and a shift of
            // -200; with the Start pivot the shift stays zero.
            diffScreenCenter -= center - transform.position;
        }

        for (int j = 0; j < myTrans.childCount; j++)
        {
            Transform child = myTrans.GetChild(j);
            child.position += new Vector3(diffScreenCenter.x, diffScreenCenter.y, 0);
        }
    }

    public List<Transform> GetChildList()
    {
        var myTrans = transform;
        List<Transform> list = new List<Transform>();

        for (int i = 0; i < myTrans.childCount; i++)
        {
            Transform t = myTrans.GetChild(i);
            if (m_HideInactive && (!t || !t.gameObject.activeInHierarchy)) continue;
            list.Add(t);
        }

        // Sorting is by current local position: left to right for horizontal, top to bottom for
        // vertical.
        if (m_Arrangement == GridArrangement.Horizontal)
            list.Sort(SortHorizontal);
        else if (m_Arrangement == GridArrangement.Vertical)
            list.Sort(SortVertical);
        return list;
    }

    public static int SortHorizontal(Transform a, Transform b)
    {
        return a.localPosition.x.CompareTo(b.localPosition.x);
    }

    void Update()
    {
        if (m_RepositionNow)
        {
            // The flag is cleared before the call, so each request yields one layout.
            m_RepositionNow = false;
            Reposition();
        }
    }

    void Start()
    {
        m_Started = true;
        Reposition();
    }

    public static int SortByName(Transform a, Transform b)
    {
        return string.Compare(a.name, b.name);
    }
}
