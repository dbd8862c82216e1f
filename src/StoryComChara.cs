/*
 * Manages the story scene's characters. Init starts a coroutine that creates each listed character
 * one at a time, then loads one sprite per distinct emotion type, and calls back when both are
 * done. Later script commands find characters by Chara_Name and pass show, hide, form, face, shake
 * and touch events on to them. m_CharaList holds the loaded characters, and DispOrderChara
 * renumbers their depths so that shown or speaking characters get the highest values.
 * SetSpeakChara picks the speakers that StartLipSync then animates, while it stops every other
 * character.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class StoryComChara : StoryComBase
{
    /// <summary> 感情タイプ </summary>
    public enum EmotionKind
    {
        swet,    //汗
        exclam,  //！
        attack,  //怒
        anger,   //怒
        good,     //照れ
        laugh, //笑い
        disc,  //無の笑い
        note,  //音符
        silence, //沈黙
    }

    /// <summary>
    /// Loaded characters. After DispOrderChara runs, list order matches depth order.
    /// </summary>
    List<StoryChara> m_CharaList = new List<StoryChara>();

    /// <summary>
    /// Speakers picked by the last SetSpeakChara call and read by StartLipSync.
    /// </summary>
    List<StoryChara> m_SpeakChara = new List<StoryChara>();

    /// <summary>
    /// One sprite per emotion type, filled during loading.
    /// </summary>
    Dictionary<EmotionKind, Sprite> m_EmotionDic;

    public void Init(List<ScenarioEntry> _charalist, List<ScenarioEntry> _emotionlist, Action _callback)
    {
        // Both collections are replaced, so a second Init starts empty. m_SpeakChara is left as it
        // is.
        m_CharaList = new List<StoryChara>();

        m_EmotionDic = new Dictionary<EmotionKind, Sprite>();

        StartCoroutine(LoadChara(_charalist, _emotionlist, _callback));
    }

    IEnumerator LoadChara(List<ScenarioEntry> _charalist, List<ScenarioEntry> _emotionlist, Action _callback)
    {

        //キャラ表示
        for (int i = 0; i < _charalist.Count; i++)
        {
            // Each creation is awaited before the next starts, so characters get depths 0, 1, 2 in
            // list order. A null result is skipped but still ends the wait.
            bool flg = false;
            StoryChara.Create(_charalist[i], transform, _chara =>
            {
                if (_chara != null)
                {
                    _chara.SetDepth(m_CharaList.Count);
                    m_CharaList.Add(_chara);

                }
                flg = true;
            });
            yield return new WaitUntil(() =>
            {
                return flg;
            });
        }

        //感情
        for (int i = 0; i < _emotionlist.Count; i++)
        {
            // The type comes from the integer "name" argument, or 0 (swet) when it is missing. A
            // type already in the dictionary is not requested again.
            var type = (EmotionKind)ParamReader.ReadOrDefault<int>(_emotionlist[i].Arguments, "name", 0);
            if (!m_EmotionDic.ContainsKey(type))
            {
                bool flg = false;
                StartCoroutine(SpriteLoader.KAJKELGHJIN((uint)type,
                (_outID, _fileType, _data) =>
                {
                    m_EmotionDic.Add(type, _data);

                    flg = true;
                }));
                yield return new WaitUntil(() =>
                {
                    return flg;
                });
            }
        }

        // A null callback is allowed.
        if (_callback != null)
            _callback();
    }

    public void Show(Dictionary<string, object> _param, Action _callback)
    {
        // Only the first character with this name is shown and moved to the highest depth. If none
        // matches, the callback runs at once so the script does not wait forever.
        string name = _param["name"].ToString();
        bool flg = false;
        for (int i = 0; i < m_CharaList.Count; i++)
        {
            if (m_CharaList[i].Chara_Name() == name)
            {
                m_CharaList[i].Show(_param, _callback);
                DispOrderChara(m_CharaList[i]);
                flg = true;
                break;
            }
        }
        if (!flg)
        {
            _callback();
        }
    }

    public void Hide(Dictionary<string, object> _param, Action _callback)
    {
        // Unlike Show, every character with this name is hidden and each gets the same callback.
        // With no match, the callback runs directly.
        bool flg = false;
        string name = _param["name"].ToString();
        for (int i = 0; i < m_CharaList.Count; i++)
        {
            if (m_CharaList[i].Chara_Name() == name)
            {
                m_CharaList[i].Hide(_param, _callback);
                flg = true;
            }
        }
        if (!flg)
        {
            _callback();
        }

    }

    public void ChangeForm(Dictionary<string, object> _param)
    {
        string name = _param["name"].ToString();
        for (int i = 0; i < m_CharaList.Count; i++)
        {
            if (m_CharaList[i].Chara_Name() == name)
            {
                // Every character with this name gets the form, or 0 when "form" is missing.
                m_CharaList[i].SetForm(ParamReader.ReadOrDefault<int>(_param, "form", 0), false);
            }
        }
    }

    public void ChangeFece(Dictionary<string, object> _param)
    {
        string name = _param["name"].ToString();
        for (int i = 0; i < m_CharaList.Count; i++)
        {
            if (m_CharaList[i].Chara_Name() == name)
            {
                // Every character with this name gets the face, or 0 when "face" is missing.
                m_CharaList[i].SetFace(ParamReader.ReadOrDefault<int>(_param, "face", 0));
            }
        }

    }

    public void EmotionShow(Dictionary<string, object> _param)
    {
    }

    public void EmotionHide()
    {
        for (int i = 0; i < m_CharaList.Count; i++)
        {
            m_CharaList[i].EmotionHide();
        }
    }

    public bool SetSpeakChara(string _name)
    {
        if (m_CharaList == null)
            return false;

        // A non-empty name clears the previous speakers first, so any match then returns true.
        // Names split on '/', so "A/B" picks two speakers.
        if (!string.IsNullOrEmpty(_name))
            m_SpeakChara.Clear();

        bool ret = false;
        var splits = _name.Split('/');
        List<StoryChara> oksp = new List<StoryChara>();
        for (int i = 0; i < m_CharaList.Count; ++i)
        {
            for (int j = 0; j < splits.Length; ++j)
            {
                if (m_CharaList[i].Chara_Name() == splits[j])
                {
                    oksp.Add(m_CharaList[i]);
                    if (!m_SpeakChara.Contains(m_CharaList[i]))
                    {
                        ret = true;
                    }
                }
            }
        }
        // The new speaker list follows m_CharaList order, not the order of the names.
        m_SpeakChara = oksp;
        return ret;
    }

    public bool StartLipSync()
    {
        // ret ends as the result of the last speaker in list order.
        bool ret = false;

        for (int i = 0; i < m_CharaList.Count; i++)
        {
            if (m_SpeakChara.Contains(m_CharaList[i]))
            {
                ret = m_CharaList[i].StartLipSync();
            }
            else
            {
                m_CharaList[i].StopSpeak();
            }
        }
        // Speakers are moved to the highest depths, in list order.
        DispOrderChara(m_SpeakChara.ToArray());

        return ret;
    }

    public void StopLipSync()
    {
        for (int i = 0; i < m_CharaList.Count; i++)
        {
            m_CharaList[i].StopLipSync();
        }
    }

    void DispOrderChara(params StoryChara[] _charaList)
    {
        // Called with no characters, the order stays as it is.
        if (_charaList == null || _charaList.Length <= 0)
        {
            return;
        }

        // Sorting by depth, then moving the given characters to the end and numbering by index,
        // gives for example A0 B1 C2 raised with A: B0 C1 A2.
        m_CharaList.Sort((a, b) => { return a.GetDepth() - b.GetDepth(); });
        List<StoryChara> _copyList = new List<StoryChara>(m_CharaList);
        for (int i = 0; i < _charaList.Length; i++)
        {
            m_CharaList.Remove(_charaList[i]);
            m_CharaList.Add(_charaList[i]);
        }
        for (int i = 0; i < _copyList.Count; i++)
        {
            m_CharaList[i].SetDepth(i);
        }
    }

    public void Shake(string _charas, float _x, float _y, float _time)
    {
        // "All" shakes every character. Otherwise _charas is a '/' separated list of names.
        if (_charas == "All")
        {
            for (int i = 0; i < m_CharaList.Count; i++)
            {
                m_CharaList[i].Shake(_x, _y, _time);
            }
        }
        else
        {
            string[] splits = _charas.Split('/');
            for (int i = 0; i < m_CharaList.Count; i++)
            {
                if (Array.IndexOf(splits, m_CharaList[i].Chara_Name()) != -1)
                {
                    m_CharaList[i].Shake(_x, _y, _time);
                }
            }
        }
    }

    public override void OnTouchTextEnd()
    {
        base.OnTouchTextEnd();
        for (int i = 0; i < m_CharaList.Count; i++)
        {
            m_CharaList[i].OnTouchTextEnd();
        }
    }

    public void OnTouchMenu()
    {
        // The base touch handling runs before each character gets the menu event.
        base.OnTouchTextEnd();
        if (m_CharaList == null)
            return;
        for (int i = 0; i < m_CharaList.Count; i++)
        {
            m_CharaList[i].OnTouchMenu();
        }
    }

    public void OnDestroyChara()
    {
        for (int i = 0; i < m_CharaList.Count; i++)
        {
            // The objects are destroyed before the list is cleared, so no entry points at a
            // destroyed character.
            GameObject.Destroy(m_CharaList[i].gameObject);
        }
        m_CharaList.Clear();
    }

    public GameObject GetChara(string _charaName)
    {
        // Returns the first character with this name, or null when none matches.
        GameObject ret = null;
        for(int i=0; i<m_CharaList.Count; ++i)
        {
            if(m_CharaList[i].Chara_Name() == _charaName)
            {
                ret = m_CharaList[i].gameObject;
                break;
            }
        }
        return ret;
    }
}
