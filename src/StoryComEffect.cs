/*
 * Drives a story scene's visual effects: a scene-description panel that slides in, waits and
 * slides back, a title caption that fades in and out, and prefab effects that are loaded first and
 * then shown, hidden, paused or resumed by name. InitializeEffect has to finish before ShowEffect
 * or HideEffect can find anything, because both look names up in the dictionary that the load
 * coroutine fills. Each loaded effect is recorded in three collections at once: by name, in an
 * instance list used for broadcasts, and as a loader key used for release. The disc timings scale
 * with StoryScenario.PlaySpeed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class StoryComEffect : StoryComBase
{
    [SerializeField] UtilObjectMove m_SceneDiscMove;
    [SerializeField] Text m_SceneDiscText;

    [SerializeField] StoryComChara m_CharaCom;

    [SerializeField] UtilObjectMove m_TitleObjMove;
    [SerializeField] GameObject     m_TitleObjRoot;
    [SerializeField] Text           m_TitleText;
    
    static readonly float DISC_SHOW_TIME = 0.3f;
    static readonly float DISC_HIDE_TIME = 0.1f;
    /// <summary>
    /// Seconds the panel stays up before hiding itself, also scaled by PlaySpeed.
    /// </summary>
    static readonly float DISC_WAIT_TIME = 5f;
    /// <summary>
    /// Added to the resting position to get the shown position, so the panel ends 300 units left of
    /// where it rests.
    /// </summary>
    static readonly Vector3 START_POS    = new Vector3( -300, 0, 0 );

    /// <summary>
    /// Resting local position captured in Start; HideDisc always moves the panel back here.
    /// </summary>
    Vector3 m_DiscBasePos;

    /// <summary>
    /// Kept so a new ShowDisc or HideDisc can stop a pending automatic hide.
    /// </summary>
    Coroutine m_DiscCoroutine;
    
    static readonly float TITLE_FADE_TIME = 0.5f;
    static readonly float TITLE_DISP_TIME = 2f;

    Dictionary<string, StoryEffect> m_EffectDic;
    List<StoryEffect> m_EffectObjectList;
    List<ulong> m_uKeyList;
    
    /// <summary>
    /// Incremented once per requested load, even when the asset comes back null, so each request
    /// gets its own key.
    /// </summary>
    int m_IdKey;

    void Awake()
    {
        m_EffectDic = new Dictionary<string, StoryEffect>();
        m_uKeyList = new List<ulong>();
        m_EffectObjectList = new List<StoryEffect>();
    }

    void Start()
    {
        m_DiscBasePos = m_SceneDiscMove.transform.localPosition;
    }

    /// <summary>
    /// Stops any running motion and timer first, so calling this again restarts the panel instead
    /// of stacking animations.
    /// </summary>
    public void ShowDisc( Dictionary<string, object> _param )
    {
        m_SceneDiscMove.StopMove();

        if( m_DiscCoroutine != null )
        {
            StopCoroutine( m_DiscCoroutine );
        }
        
        string str = _param.ReadOrDefault( "name" , string.Empty );

        // 名前がないとき
        if( str == string.Empty )
        {
            HideDisc();
            return;
        }

        m_SceneDiscText.text = str;
        m_DiscCoroutine = StartCoroutine( ShowDisc() );
    }


    IEnumerator ShowDisc()
    {
        var m_DisUiPos = m_DiscBasePos + START_POS;

        bool isEnd = false;
        // For example, with a PlaySpeed of 0.5 the slide takes 0.3 * 0.5 = 0.15 seconds.
        float speedTime    = DISC_SHOW_TIME * StoryScenario.PlaySpeed;
        m_SceneDiscMove.MoveObj( m_SceneDiscMove.transform.localPosition, m_DisUiPos, speedTime, ()=>{ isEnd = true; } );
        while( isEnd == false ){ yield return null; }
        // ウィンドウが表示し終わり、次の処理を許可する
        
        yield return new WaitForSeconds( DISC_WAIT_TIME * StoryScenario.PlaySpeed );

        HideDisc();
    }

    public void HideDisc()
    {
        // 座標を消去位置に移動してからSetActive(false)とする
        m_SceneDiscMove.StopMove();

        if( m_DiscCoroutine != null )
        {
            StopCoroutine( m_DiscCoroutine );
        }

        float speedTime    = DISC_HIDE_TIME * StoryScenario.PlaySpeed;
        m_SceneDiscMove.MoveObj( m_SceneDiscMove.transform.localPosition, m_DiscBasePos, speedTime, null );
    }


    public void ShowTitleEfect( Dictionary< string, object > _param , System.Action end )
    {
        m_TitleText.text = _param.ReadOrDefault( "name" , string.Empty );
        StartCoroutine( ShowTitle( end ) );
    }
    
    /// <summary>
    /// The end callback runs before the root is deactivated, after 0.5 + 2 + 0.5 = 3 seconds in
    /// total.
    /// </summary>
    IEnumerator ShowTitle( System.Action end )
    {
        m_TitleObjRoot.SetActive( true );
        m_TitleObjMove.FadeIn( TITLE_FADE_TIME , null );
        yield return new WaitForSeconds( TITLE_FADE_TIME + TITLE_DISP_TIME );

        m_TitleObjMove.FadeOut( TITLE_FADE_TIME , null );
        yield return new WaitForSeconds( TITLE_FADE_TIME );

        end();

        m_TitleObjRoot.SetActive( false );
    }
    
    public void InitializeEffect( List< ScenarioEntry > _list , System.Action _callback )
    {
        StartCoroutine( InitEffectLoad( _list, _callback ) );
    }

    /// <summary>
    /// Loads one name at a time, since each yield waits for the loader coroutine. A null asset adds
    /// nothing, so that name later behaves like an unknown one.
    /// </summary>
    IEnumerator InitEffectLoad( List< ScenarioEntry > _list , System.Action _callback )
    {
        for( int i = 0 ; i < _list.Count ; i++ )
        {
            string name = _list[ i ].Arguments.ReadOrDefault( "name" , string.Empty );
            
            if( m_EffectDic.ContainsKey( name ) )
            {
                continue; // すでに含まれている場合はスキップする
            }
            
            // The callback adds to the dictionary, key list and instance list together, which
            // keeps the three collections in step.
            yield return StartCoroutine( SpriteLoader.HDPOLOKMPKM( (uint)m_IdKey , name, ( _key , _asset ) => { if( null != _asset ) { var obj = Instantiate(_asset, transform); m_EffectDic.Add(name, (obj as GameObject).GetComponent< StoryEffect >()); m_uKeyList.Add(_key); m_EffectObjectList.Add(m_EffectDic[name]); } } ) );
            m_IdKey++;
        }
        
        if( null != _callback )
        {
            _callback();
        }
    }

    /// <summary>
    /// Missing x and y default to 5, which GetPos maps to the centre. When not waiting, the
    /// callback runs here and the effect receives null. When waiting, the effect receives it, or it
    /// is called directly if the name is not loaded.
    /// </summary>
    public void ShowEffect( Dictionary< string, object > _param, System.Action _callback )
    {
        string name      = _param.ReadOrDefault( "name"  , string.Empty );
        float  x         = _param.ReadOrDefault( "x" , 5f );
        float  y         = _param.ReadOrDefault( "y"  , 5f );
        bool   isWait    = _param.ReadOrDefault( "wait" , false );

        // 早送り時や、ウェイトがからの場合はすぐに処理を返す
        if( ( isWait == false ) || StoryScenario.IsSpeedUp )
        {
            // The callback must be non-null on this path, because it is invoked without a check.
            _callback( );
            _callback = null;// すぐにウェイトを終了する
        }

        if( m_EffectDic.ContainsKey( name ) )
        {
            // The blur effect targets the character named by "chara" instead of a position.
            if( name == "ef_adv_blur" )
            {
                var obj = m_CharaCom.GetChara( _param.ReadOrDefault( "chara", string.Empty ) );
                m_EffectDic[ name ].ShowBlur( obj, _callback );
            }
            else
            {
                m_EffectDic[ name ].Show( GetPos( x, y ), _callback );
            }
        }
        else if( null != _callback )
        {
            _callback( );
        }
    }

    /// <summary>
    /// Even when waiting, the callback runs right after Hide is requested, not after the effect
    /// finishes hiding.
    /// </summary>
    public void HideEffect( Dictionary<string, object> _param, System.Action _callback )
    {
        string name   = _param.ReadOrDefault( "name", string.Empty );
        bool   isWait = _param.ReadOrDefault( "wait", false );

        // 早送り時や、ウェイトがからの場合はすぐに処理を返す
        if( ( isWait == false ) || StoryScenario.IsSpeedUp )
        {
            _callback( );
            _callback = null;// すぐにウェイトを終了する
        }

        if( m_EffectDic.ContainsKey( name ) )
        {
            m_EffectDic[ name ].Hide( );
        }

        if( null != _callback )
        {
            _callback( );
        }
    }
    
    /// <summary>
    /// Maps a 0 to 10 grid centred on 5 to local offsets, with y inverted so larger values go down.
    /// For example, x = 7 gives 2 * (ItemCapacity / 10).
    /// </summary>
    Vector3 GetPos( float _x , float _y  )
    {
        Vector3 vec3 = new Vector3();
        vec3.x = ( _x - 5 ) * ( LayoutConstants.ItemCapacity / 10 );
        vec3.y = ( 5 - _y ) * ( LayoutConstants.ReferenceWidth / 10 );

        return vec3;
    }

    public void Pause()
    {
        for( int i = 0 ; i < m_EffectObjectList.Count ; i++ )
        {
            m_EffectObjectList[ i ].Pause();
        }
    }

    public void Resume()
    {
        for( int i = 0 ; i < m_EffectObjectList.Count ; i++ )
        {
            m_EffectObjectList[ i ].Resume();
        }
    }

    public override void OnTouchTextEnd()
    {
        base.OnTouchTextEnd();

        for( int i = 0 ; i < m_EffectObjectList.Count ; i++ )
        {
            m_EffectObjectList[ i ].OnTouchTextEnd();
        }
    }

    /// <summary>
    /// Destroys every instance, empties the name lookup and list, then releases each recorded
    /// loader key.
    /// </summary>
    public void OnDestroyEffect()
    {
        for( int i = 0 ; i < m_EffectObjectList.Count ; i++ )
        {
            Destroy( m_EffectObjectList[ i ].gameObject );
        }

        m_EffectObjectList.Clear();

        m_EffectDic.Clear();

        for( int i = 0 ; i < m_uKeyList.Count ; i++ )
        {
            SpriteLoader.ReleaseResource2( m_uKeyList[ i ] );
        }
    }

    /// <summary>
    /// Releases every loader key recorded during loading.
    /// </summary>
    void OnDestroy()
    {
        for( int i = 0; i < m_uKeyList.Count; i++ )
        {
            SpriteLoader.ReleaseResource2( m_uKeyList[ i ] );
        }
    }
}
