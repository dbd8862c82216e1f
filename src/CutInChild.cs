/*
 * Wraps one cut-in object: two message texts, an Animator driven on layer 0, and slots for
 * character images and sprites. disp activates the GameObject and may let Update hide it once the
 * current state finishes. hide deactivates it. Pause and Resume change the animator speed, which
 * controls whether CheckEnd can ever report the end.
 */
using UnityEngine;
using UnityEngine.UI;

public class CutInChild : MonoBehaviour {

    [SerializeField] private Text m_MessageText;        //1行目メッセージ
    [SerializeField] private Text m_MessageText2;       //2行目メッセージ
    [SerializeField] private Animator m_Animator;       //アニメーター

    [SerializeField] private Transform m_CharaParent;    //叫びオブジェクトの親
    [SerializeField] private Image m_CharaImg;           //叫びオブジェクト(画像)
    [SerializeField] private SpriteRenderer[] m_SpriteRenderers;
    [SerializeField] private Transform[] m_CharaParents;    //叫びオブジェクトの親
    [SerializeField] private Image[] m_CharaImgs;           //叫びオブジェクト(画像)

    private StoryChara m_Chara;

    private bool m_AutoEndHide = false;     //アニメーション終了時に自分でHideさせるか

    public string Message
    {
        get { return m_MessageText.text; }
        set { m_MessageText.text = value; }
    }

    public string Message2
    {
        get { return m_MessageText2.text; }
        set { m_MessageText2.text = value; }
    }

    public Transform CharaParent{
        get{ return m_CharaParent; }
    }


    public Animator AnimatorData
    {
        get { return m_Animator; }
    }

    public Image CharaImg{
        get { return m_CharaImg; }
    }


    public Transform[] CharaParents{
        get { return m_CharaParents; }
    }

    public Image[] CharaImgs{
        get { return m_CharaImgs; }
    }

    void Update() {
        // Update only runs while the object is active, so after hide this check stops until disp
        // is called again.
        if( m_AutoEndHide && CheckEnd() ) {
            hide();
        }
    }

    /// <summary>
    /// 表示
    /// </summary>
    /// <param name="autoHide">自動で非表示にするか</param>
    public virtual void disp(bool autoHide = false) {
        m_AutoEndHide = autoHide;
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// 非表示(GameObject自体非表示に)
    /// </summary>
    public virtual void hide() {
        this.gameObject.SetActive(false);
    }

    public void PlayAnim( string stateName, float normalizedTime = 0.0f ){
        m_Animator.Play( stateName, 0, normalizedTime );
    }

    public void StopAnim(){
        m_Animator.Play("Stop");
    }
    public bool CheckEnd()
    {
        // normalizedTime counts completed passes, so 1.0 is the end of the first pass. A looping
        // state keeps growing past 1 and is reported as ended after its first cycle.
        if( m_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f ){
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns true when the current state has a different name. For example, while the state is
    /// "Stop", CheckEndName("Win") returns true, so a caller waiting on "Win" stops waiting.
    /// </summary>
    public bool CheckEndName( string animName ){
        var state = m_Animator.GetCurrentAnimatorStateInfo(0);
        if( state.IsName( animName ) ){
            if( state.normalizedTime >= 1.0f ){
                return true;
            }
        }else{
            return true;
        }
        return false;
    }

    public void SetSpriteRenderer( int id, Sprite sprite ){
        // id indexes the array directly, so an id outside 0..Length-1 throws
        // IndexOutOfRangeException.
        m_SpriteRenderers[id].sprite = sprite;
    }

    public void Pause(){
        // With speed at 0, normalizedTime no longer advances, so CheckEnd and the auto-hide in
        // Update stay false until Resume.
        m_Animator.speed = 0.0f;
    }
    public void Resume(){
        m_Animator.speed = 1.0f;
    }
    public void SetActive( bool active ){
        this.gameObject.SetActive(active);
    }
}
