/*
 * Fills one card-story list row from a CardStoryRecord and releases the sprites it loaded. Init
 * shows either the released or the unreleased root, makes the button clickable only when the story
 * is open, and writes the number, title and requirement texts from catalog formats. It then starts
 * a coroutine whose callback sets the background sprite and stores its key. OnDestroy releases
 * every stored key.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// メニュー.ルームカードストーリーのリストアイテム
/// </summary>
public class MenuCardStoryItem : MonoBehaviour
{
    // 開放済み時のオブジェルート
    [SerializeField, Header("--解放済みオブジェルート")]
    GameObject m_ReleaseRoot;
    // 非開放済み時のオブジェルート
    [SerializeField, Header("--未解放オブジェルート")]
    GameObject m_NotReleaseRoot;
    // 話数
    [SerializeField, Header("--開放済み話数")]
    Text m_RelaseNum;
    [SerializeField, Header("--未開放話数")]
    Text m_NotRelaseNum;
    // タイトル
    [SerializeField, Header("--タイトル")]
    Text m_Title;
    // 背景
    [SerializeField, Header("--背景")]
    Image m_BG;
    // 開放条件の文言
    [SerializeField, Header("--解放条件")]
    Text m_ReleaseConf;
    // フレーム
    [SerializeField, Header("--フレーム")]
    Image m_Frame;
    // ボタン
    [SerializeField, Header("--ボタン")]
    MenuButtonContents m_Button;
    // new
    [SerializeField, Header("--New")]
    UtilObjectMove m_NewObj;

    // 話数の文言フォーマット
    static readonly string TITLENOMFORMAT = "cardstory_story_title";
    // 開放条件の文言フォーマット
    static readonly string RELEASECONFFORMAT = "cardstory_release_config";

    // 取得したKEY
    List<ulong> m_uKey = new List<ulong>(); 
    /// <summary>
    /// 破棄
    /// </summary>
    void OnDestroy()
    {
        // Keys are added only by the background callback, so if it never ran the list is empty and
        // nothing is released here.
        for(int i = 0; i < m_uKey.Count; i++)
        {
           SpriteLoader.ReleaseResource2(m_uKey[i]);
        }
    }

    /// <summary>
    /// 初期化
    /// </summary>
    public void Init(int _num, CardStoryRecord _data)
    {
        m_Button.buttonNum = _num;

        // 解放済み、非解放済みで表示を切り替え
        m_ReleaseRoot.SetActive(_data.IsOpen);
        m_NotReleaseRoot.SetActive(!_data.IsOpen);
        // Disabling only the Button component keeps the row visible but makes it unclickable while
        // the story is unreleased.
        m_Button.button.enabled = _data.IsOpen;

        // 話数
        m_RelaseNum.text = string.Format(TextCatalog.GetText(TITLENOMFORMAT, string.Empty), _data.Number);
        // Both number texts get the same string so that whichever root is active shows it.
        m_NotRelaseNum.text = string.Format(TextCatalog.GetText(TITLENOMFORMAT, string.Empty), _data.Number);
        m_Title.text = _data.Name;

        // 開放条件
        m_ReleaseConf.text = string.Format(TextCatalog.GetText(RELEASECONFFORMAT, string.Empty), _data.Requirement);

        // 背景読み込み
        StartCoroutine(SpriteLoader.BJMEPCBGKEA(_data.ImagePath, (ulong ukey, AssetHandle obj, Sprite sp) => {
            m_BG.sprite = sp;
            // Each Init call adds another key, so calling Init again on the same row keeps the
            // earlier keys until OnDestroy.
            m_uKey.Add(ukey);
        }));

        m_NewObj.gameObject.SetActive(_data.IsNew);

        // The blink starts only for new stories, matching the object being hidden otherwise.
        if (_data.IsNew)
        {
            m_NewObj.Blink(0.5f, null);
        }
    }
}
