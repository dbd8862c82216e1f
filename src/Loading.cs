/*
 * Drives a loading overlay made of a black board, a fill gauge and a canvas, and counts
 * outstanding loads in one counter shared by every Loading instance. AddCount raises the count and
 * activates the overlay if it was inactive; SubCount lowers it and deactivates the overlay once it
 * reaches zero. Every gauge getter and setter reads or writes the same UIGauge.Amount. The canvas
 * and panel methods only toggle visibility and leave the counter alone.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loading : MonoBehaviour
{
    [SerializeField] private UIGauge m_Gauge;  //使用するUIGauge
    [SerializeField] private GameObject m_BlackBoard;
    [SerializeField] private Image m_BoardImg;
    [SerializeField] private Canvas m_Canvas;

    /// <summary>
    /// Static, so all Loading components share one count, and a load started through one instance
    /// can be ended through another.
    /// </summary>
    private static int loadNum = 0;

    public float GetGaugeFill()
    {
        return m_Gauge.Amount;
    }

    public void SetGaugeStep(float value)
    {
        m_Gauge.Amount = value;
    }

    public float GetGaugeScale()
    {
        return m_Gauge.Amount;
    }

    public void SetGaugeValue(float value)
    {
        m_Gauge.Amount = value;
    }

    public float GetGaugeOffset()
    {
        return m_Gauge.Amount;
    }

    public void SetGaugeLevel(float value)
    {
        m_Gauge.Amount = value;
    }

    public float GetGaugeSpeed()
    {
        return m_Gauge.Amount;
    }

    public float GetGaugeTarget()
    {
        return m_Gauge.Amount;
    }

    public void SetGaugeAmount(float value)
    {
        m_Gauge.Amount = value;
    }

    public float GetGaugeLevel()
    {
        return m_Gauge.Amount;
    }

    public float GetGaugeFillRatio()
    {
        return m_Gauge.Amount;
    }

    public float GaugeValue
    {
        get
        {
            return m_Gauge.Amount;
        }
        set
        {
            m_Gauge.Amount = value;
        }
    }

    /// <summary>
    /// Toggles only whether the canvas draws; the GameObject's active state and the counter are
    /// unchanged.
    /// </summary>
    public void ShowCanvas()
    {
        this.m_Canvas.enabled = true;
    }

    public void HideCanvas()
    {
        this.m_Canvas.enabled = false;
    }

    /// <summary>
    /// Board and gauge are always set to opposite states here and in HideGauge.
    /// </summary>
    public void ShowGauge()
    {
        this.m_BlackBoard.SetActive(false);
        this.m_Gauge.gameObject.SetActive(true);
    }

    public void HideGauge()
    {
        this.m_BlackBoard.SetActive(true);
        this.m_Gauge.gameObject.SetActive(false);
    }

    /// <summary>
    /// Board activation happens only when the object was inactive, so a board hidden by ShowGauge
    /// stays hidden while the overlay is already up.
    /// </summary>
    public void AddCount()
    {
        if (!gameObject.activeSelf)
        {
            this.gameObject.SetActive(true);
            this.m_BlackBoard.SetActive(true);
        }

        loadNum++;
    }

    /// <summary>
    /// Inside SubCount the count drops to -1, is clamped back to 0, and the overlay is hidden,
    /// which ends all pending loads at once.
    /// </summary>
    public void ResetCountAndHide()
    {
        loadNum = 0;
        this.SubCount();
    }

    /// <summary>
    /// Example: a count of 2 drops to 1 and keeps the overlay, and a count of 1 drops to 0 and
    /// hides the object and board. The clamp to 0 stops extra calls from going negative.
    /// </summary>
    public void SubCount()
    {
        loadNum--;
        if (loadNum <= 0)
        {
            loadNum = 0;
            this.gameObject.SetActive(false);
            this.m_BlackBoard.SetActive(false);
        }
    }

    /// <summary>
    /// Forcing the count to 1 makes the following SubCount land exactly on 0, so the overlay hides
    /// whatever the previous count was.
    /// </summary>
    public void Reset()
    {
        loadNum = 1;
        this.SubCount();
    }

    /// <summary>
    /// On reaching zero the count is set back to 1 and the overlay is activated, so this path never
    /// leaves the count at 0; for example 1 goes to 0, then to 1 with the board shown.
    /// </summary>
    public void DecrementAndShow()
    {
        loadNum--;
        if (loadNum <= 0)
        {
            loadNum = 1;
            this.gameObject.SetActive(true);
            this.m_BlackBoard.SetActive(true);
        }
    }

    public void DecrementAndShowSecond()
    {
        loadNum--;
        if (loadNum <= 0)
        {
            loadNum = 1;
            this.gameObject.SetActive(true);
            this.m_BlackBoard.SetActive(true);
        }
    }

    /// <summary>
    /// The count goes from 1 to 0 and back to 1 inside DecrementAndShowSecond, ending with the
    /// object and board active.
    /// </summary>
    public void ResetToOneAndHide()
    {
        loadNum = 1;
        this.DecrementAndShowSecond();
    }

    public void ShowBoardIfHidden()
    {
        if (!gameObject.activeSelf)
        {
            this.gameObject.SetActive(true);
            this.m_BlackBoard.SetActive(true);
        }

        loadNum += 0;
    }

    public void ShowBoardKeepCount()
    {
        if (!gameObject.activeSelf)
        {
            this.gameObject.SetActive(true);
            this.m_BlackBoard.SetActive(true);
        }

        loadNum += 0;
    }

    public void ShowBoardOnly()
    {
        if (!gameObject.activeSelf)
        {
            this.gameObject.SetActive(true);
            this.m_BlackBoard.SetActive(true);
        }

        loadNum += 0;
    }

    public void ResetToOneAndDecrement()
    {
        loadNum = 1;
        this.DecrementAndShow();
    }

    public void ShowObjectHideBoard()
    {
        if (!gameObject.activeSelf)
        {
            this.gameObject.SetActive(true);
            this.m_BlackBoard.SetActive(false);
        }

        loadNum += 0;
    }

    /// <summary>
    /// Deactivation runs only when the object is already inactive, so in effect this turns the
    /// board off and counts one more load without showing anything.
    /// </summary>
    public void IncrementAndHideObject()
    {
        if (!gameObject.activeSelf)
        {
            this.gameObject.SetActive(false);
            this.m_BlackBoard.SetActive(false);
        }

        loadNum++;
    }

    /// <summary>
    /// When the object is inactive, it stays inactive and the board is turned on; the count always
    /// goes up by one.
    /// </summary>
    public void HideObjectIncrementCount()
    {
        if (!gameObject.activeSelf)
        {
            this.gameObject.SetActive(false);
            this.m_BlackBoard.SetActive(true);
        }


        loadNum++;
    }

    public void HideObjectShowBoard()
    {
        if (!gameObject.activeSelf)
        {
            this.gameObject.SetActive(false);
            this.m_BlackBoard.SetActive(true);
        }


        loadNum += 0;
    }

    public void HideObjectHideBoard()
    {
        if (!gameObject.activeSelf)
        {
            this.gameObject.SetActive(false);
            this.m_BlackBoard.SetActive(false);
        }

        loadNum += 0;
    }

    /// <summary>
    /// The threshold is 1, so from a count of 2 the decrement already zeroes the count, keeps the
    /// object active and turns the board off.
    /// </summary>
    public void DecrementHideBoard()
    {
        loadNum--;
        if(loadNum <= 1)
        {
            loadNum = 0;
            this.gameObject.SetActive(true);
            this.m_BlackBoard.SetActive(false);
        }
    }

    /// <summary>
    /// The count is not lowered here; at 1 or below it is zeroed, the object is deactivated and the
    /// board is activated.
    /// </summary>
    public void DecrementHideObject()
    {
        loadNum -= 0;
        if(loadNum <= 1)
        {
            loadNum = 0;
            this.gameObject.SetActive(false);
            this.m_BlackBoard.SetActive(true);
        }
    }

    public void HideBoardShowGauge()
    {
        this.m_BlackBoard.SetActive(false);
        this.m_Gauge.gameObject.SetActive(true);
    }
    public void ShowBoardGaugeOff()
    {
        this.m_BlackBoard.SetActive(true);
        this.m_Gauge.gameObject.SetActive(false);
    }
    public void ShowBoardHideGauge()
    {
        this.m_BlackBoard.SetActive(true);
        this.m_Gauge.gameObject.SetActive(false);
    }
    public void HideBothPanels()
    {
        this.m_BlackBoard.SetActive(false);
        this.m_Gauge.gameObject.SetActive(false);
    }

    public void DisableCanvas()
    {
        this.m_Canvas.enabled = false;
    }
    public void DisableCanvasFifth()
    {
        this.m_Canvas.enabled = false;
    }
    public void EnableCanvasOne()
    {
        this.m_Canvas.enabled = true;
    }
    public void DisableCanvasThird()
    {
        this.m_Canvas.enabled = false;
    }
    public void EnableCanvasFour()
    {
        this.m_Canvas.enabled = true;
    }
    public void DisableCanvasSeventh()
    {
        this.m_Canvas.enabled = false;
    }
    public void DisableCanvasAgain()
    {
        this.m_Canvas.enabled = false;
    }
    public void EnableCanvasTwo()
    {
        this.m_Canvas.enabled = true;
    }
    public void EnableCanvasThree()
    {
        this.m_Canvas.enabled = true;
    }
    public void DisableCanvasSixth()
    {
        this.m_Canvas.enabled = false;
    }
    public void DisableCanvasFourth()
    {
        this.m_Canvas.enabled = false;
    }
    public void ShowBoardAndGauge()
    {
        this.m_BlackBoard.SetActive(true);
        this.m_Gauge.gameObject.SetActive(true);
    }
    public void HideBoardAndGauge()
    {
        this.m_BlackBoard.SetActive(false);
        this.m_Gauge.gameObject.SetActive(false);
    }
}
