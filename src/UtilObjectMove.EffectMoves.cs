/*
 * Moves a UI object, which must carry a CanvasGroup, by running coroutines that write its local
 * position and scale each frame. The public entry points start coroutines with callbacks that turn
 * each tween value into a position, and record them in m_nowCol. ResetCoroutine can then stop them
 * all together and restore m_mainPosition. Awake must create m_nowCol before any entry point runs,
 * since they add to it. TornadoEffectMove draws a shrinking spiral around the local origin, one
 * step per frame, and can re-aim each step at a reference object.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

/// <summary>
/// オブジェクトの移動を行うためのクラス <para />
/// 要：このクラスを使うオブジェクトには CanvasGroup をアタッチしておくこと。
/// </summary>
[RequireComponent(typeof(CanvasGroup))]
public partial class UtilObjectMove : MonoBehaviour {

    #region 変数

    /// <summary>
    /// 通常時のオブジェクトの座標値
    /// </summary>
    private Vector3 m_mainPosition = Vector3.zero;

    /// <summary>
    /// アニメーションのスキップを行うかどうか
    /// </summary>
    private bool m_isSkip = false;

    /// <summary>
    /// 引数で指定した値から一つ目のフレームで移動するように調整を行う値
    /// </summary>
    private int m_firstFLAdjust = 2;

    #endregion


    #region 基本動作

    void Awake()
    {
        // The list holds every tracked coroutine, so that one reset call can stop them together.
        m_nowCol = new List<Coroutine>();
    }

    #endregion


    #region Public メソッド

    /// <summary>
    /// 実行中のコルーチンをすべて停止し、座標を初期値に戻す
    /// </summary>
    public void ResetCoroutine()
    {
        // The null check covers a call before Awake, when the list does not exist yet and nothing
        // is running.
        if (m_nowCol != null)
        {
            // The position is restored before stopping, so the object is left at m_mainPosition
            // whatever step a tween had reached.
            transform.localPosition = m_mainPosition;
            m_nowCol.ForEach(delegate (Coroutine ye) { StopCoroutine(ye); });
            m_nowCol.Clear();
        }
    }

    /// <summary>
    /// セリ上がり・セリ下がり移動を行う<para />注：スキップ時用に引数を用意しています。
    /// </summary>
    /// <param name="_firstOff">移動元座標</param>
    /// <param name="_lastOff">移動先座標</param>
    /// <param name="_time">全体の移動時間</param>
    public IEnumerator OakiDokoPos(Vector3 _firstOff, Vector3 _lastOff, float _time)
    {
        // When m_isPlay is set the object snaps to the start; otherwise the first callback still
        // places it relative to _firstOff.
        if (m_isPlay)
        {
            transform.localPosition = _firstOff;
        }

        // Only offVal.y is used: x stays at _firstOff.x and z keeps its current value, so the move
        // is purely vertical.
        Vector3 offVal = _lastOff - _firstOff;

        System.Action<float> _Up = delegate (float p0)
        {
            transform.localPosition = new Vector3(_firstOff.x, _firstOff.y + offVal.y * p0, transform.localPosition.z);
        };

        Coroutine coroutine = StartCoroutine(TweenHelper.IAENOHHLJEI(_time, _Up));

        m_nowCol.Add(coroutine);

        // Waiting on the tracked coroutine delays the return move until the first tween has
        // finished or been stopped.
        yield return coroutine;

        // The second leg runs UpDownCoroutine with the endpoints swapped, and OakiDokoPos returns
        // without waiting for it.
        StartCoroutine(UpDownCoroutine(_lastOff, _firstOff, _time));
    }

    /// <summary>
    /// ダメージ用のセリ上がり移動を行う
    /// </summary>
    /// <param name="_objHeight">オブジェクトの高さ</param>
    /// <param name="_time">全体の移動時間</param>
    public void DamageObjectMove(float _objHeight, float _time, int _damageOffset = 0, float _offsetHight = 0.0f)
    {
        if (m_isPlay)
        {
            // This raise happens before _firstOff is read, so the rise below starts from the
            // raised height.
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + _objHeight, transform.localPosition.z);
        }

        GetComponent<SwapControl>().m_offsetHeight = _offsetHight;

        Vector3 _firstOff = transform.localPosition;

        float offVal = _objHeight * 0.5f;

        System.Action<float> _DamageUp = delegate (float p0)
        {
            // m_firstFLAdjust (2) is subtracted from the tween value and added to the duration in
            // the call below. For example, with _objHeight 100 the default branch gives y = start
            // + 50 × (p0 − 2) × 0.4, so p0 = 2 leaves the object at its start.
            float adjustAnimationCount = p0 - m_firstFLAdjust;

            // Only the offset values 200, 500 and 1200 get their own factors. The 200 and 500
            // branches also set SwapControl.m_isToParent; every other value uses 0.4.
            if (_damageOffset == 200)
            {
                GetComponent<SwapControl>().m_isToParent = true;

                transform.localPosition = new Vector3(_firstOff.x, _firstOff.y + offVal * adjustAnimationCount * 0.18f, transform.localPosition.z);
            }
            else if (_damageOffset == 500)
            {
                GetComponent<SwapControl>().m_isToParent = true;

                transform.localPosition = new Vector3(_firstOff.x, _firstOff.y + offVal * adjustAnimationCount * 0.18f, transform.localPosition.z);
            }
            else if (_damageOffset == 1200)
            {
                transform.localPosition = new Vector3(_firstOff.x, _firstOff.y + offVal * adjustAnimationCount * 0.20f, transform.localPosition.z);
            }
            else
            {
                transform.localPosition = new Vector3(_firstOff.x, _firstOff.y + offVal * adjustAnimationCount * 0.4f, transform.localPosition.z);
            }
        };
        
        Coroutine coroutine = StartCoroutine(TweenHelper.IAENOHHLJEI(_time + m_firstFLAdjust, _DamageUp));

        m_nowCol.Add(coroutine);


    }

    /// <summary>
    /// 渦巻き移動の際に画面外に画像が移動したときに再度下から渦巻き状に移動開始する場合にこれを利用
    /// 継続させる場合、_posImageGameObjectに移動させる先のGameObjectを入れておく
    /// </summary>
    public void FinalPageScrollMove( float _xPos, float _yPos, float _targetScaleScale, float _timer, int _rot , GameObject _posImageGameObject = null)
    {
        // 2サイクル分使って円を描くように
        int _rotNum = _rot / 180;

        Coroutine coroutine = StartCoroutine(TornadoEffectMove(_xPos, _yPos, _targetScaleScale, _rotNum, _timer, _posImageGameObject));

        m_nowCol.Add(coroutine);
    }



    #endregion


    #region コルーチン

    /// <summary>
    /// 渦を巻くような感じの動き（拡大・縮小しながら移動する）
    /// </summary>
    /// <param name="_posImageGameObject">オブジェクトが画面外に行ったときに戻るための座標を作成しておく場合に使用する 継続移動時に値を入れておくことによって中心から出ない座標を取得できる</param>
    private IEnumerator TornadoEffectMove( float _xPos, float _yPos, float _targetScaleScale, int _rot , float _timeTest, GameObject _posImageGameObject = null)
    {
        // With a reference object, the start comes from its position rather than the arguments.
        // The angle is turned 30° forward, the radius is scaled by 448, the scale is copied from
        // its x scale, and the run gets 3 more frames.
        if (_posImageGameObject != null)
        {
            // 右回転の場合は開始地点が30度前方にずれる
            float _posX = _posImageGameObject.transform.localPosition.x;
            float _posY = _posImageGameObject.transform.localPosition.y;
            float _radius = Mathf.Sqrt(Mathf.Abs((_posX * _posX) + (_posY * _posY)));
            float _radian = Mathf.Atan2(_posY, _posX);            
            float _setRadian = _radian + (Mathf.Deg2Rad * 30);

            _xPos = _radius * 448 * Mathf.Cos(_setRadian);
            _yPos = _radius * 448 * Mathf.Sin(_setRadian);

            // スケールも現在の値にする
            _targetScaleScale = _posImageGameObject.transform.localScale.x;

            // スケール値で減速もコントロールする
            _timeTest = _timeTest + 3;
        }

        // 前半0.5で半径を求める
        float _xHalf = _xPos * 0.5f;
        float _yHalf = _yPos * 0.5f;

        // 半径取得
        float _power = Mathf.Sqrt((_xHalf * _xHalf) + (_yHalf * _yHalf));

        // ラジアン取得
        float _moveRadian = Mathf.Atan2(_yHalf, _xHalf);

        // 角度 0～180
        float _setScaleTimer;
        // _setScaleTimer advances by 180/_timeTest per frame, starting at half a step. With
        // _timeTest 60 it goes 1.5, 4.5, … and passes 180 on the 60th frame.
        _setScaleTimer = (180 / _timeTest) / 2;

        float _setRad;

        float _timer = 1;

        float _halfScale = 0;

        float _mulDiv = 80f;

        while (_timer <= _timeTest)
        {
            if (_rot > 0)
            {
                // 比例の分だけだけ数値を変化
                _setRad = _moveRadian - (Mathf.PI * (_setScaleTimer / 180));

                // もし、スケールで180になったときに、半径を設定する戻し値を調整する
                if (_timer == _timeTest * 0.5f)
                {
                    // On the exact middle frame the radius is not shrunk, and the spiral is
                    // re-aimed. A negative _xPos takes 0.75 of the start with multiplier 360;
                    // otherwise it uses (x, y + 112) with a new angle.
                    _halfScale = 0;

                    if (_xPos < 0)
                    {
                        _xHalf = _xPos * 0.75f;
                        _yHalf = _yPos * 0.75f;

                        _power = Mathf.Sqrt((_xHalf * _xHalf) + (_yHalf * _yHalf));

                        _mulDiv = 360f;
                    }
                    else
                    {
                        _xHalf = _xPos;
                        _yHalf = _yPos + 112f;

                        _power = Mathf.Sqrt((_xHalf * _xHalf) + (_yHalf * _yHalf));

                        _moveRadian = Mathf.Atan2(_yHalf, _xHalf);
                    }
                }
                else
                {
                    _halfScale = 0.4f;
                }

                // On every other frame the radius drops by 0.4, and the scale drops by the same
                // amount below.
                _power = _power - _halfScale;


                // The angle is turned by 30°, converted to degrees, and wrapped once if above 360
                // before going back to radians. For example, _moveRadian 0 with timer 1.5 gives
                // −1.5° + 30° = 28.5°.
                _setRad = ((_setRad + (Mathf.Deg2Rad * 30)) / Mathf.Deg2Rad);

                if (_setRad > 360f)
                {
                    _setRad = _setRad - 360f;
                }

                _setRad *= Mathf.Deg2Rad;


                float _targetXPos = Mathf.Cos(_setRad) * ( _power * _mulDiv);
                float _targetYPos = Mathf.Sin(_setRad) * ( _power * _mulDiv);

                transform.localScale = new Vector3(_targetScaleScale - _halfScale, _targetScaleScale - _halfScale);
                transform.localPosition = new Vector3((_targetXPos), (_targetYPos));

                _setScaleTimer += (180 / _timeTest);

                // When a reference object is given, the next frame's centre and radius are taken
                // again from its current position, and the spiral goes on until the sum passes 180.
                if (_posImageGameObject != null)
                {
                    // The scale is read back after the 0.4 reduction above, so with a reference
                    // object the scale keeps falling by 0.4 per frame.
                    _targetScaleScale = transform.localScale.x;

                    float _posX = _posImageGameObject.transform.localPosition.x;
                    float _posY = _posImageGameObject.transform.localPosition.y;


                    float _radius = Mathf.Sqrt(Mathf.Abs((_posX * _posX) + (_posY * _posY)));
                    float _radian = Mathf.Atan2(_posY, _posX);                    

                    float _setRadian = _radian + (Mathf.Deg2Rad * 30);

                    _xHalf = _radius * 448 * Mathf.Cos(_setRadian);
                    _yHalf = _radius * 448 * Mathf.Sin(_setRadian);


                    _power = Mathf.Sqrt((_xHalf * _xHalf) + (_yHalf * _yHalf));

                    _moveRadian = Mathf.Atan2(_yHalf, _xHalf);

                    // 終わりの時間に来たから終わる
                    if (_setScaleTimer > 180)
                    {
                        // The reset stops all tracked coroutines and returns the object to
                        // m_mainPosition.
                        ResetCoroutine();

                        _rot = 0;
                    }
                }
                else
                {
                    if (_setScaleTimer > 180)
                    {
                        _rot = 0;
                    }
                }
                
                _timer += 1;

            }
            else
            {
                // _timer is not advanced here, so the loop ends through ResetCoroutine stopping
                // the coroutines held in m_nowCol.
                ResetCoroutine();
            }

            yield return null;
        }
    }
    

    #endregion
}
