/*
 * Moves the boss camera between two views: a small inset in the middle of the screen, zoomed tight
 * on the boss, and a full-screen view of the whole map. Three helpers set the viewport rect, the
 * container position and the orthographic size from one ratio, where 0 is the boss view and 1 the
 * map view. Each coroutine moves that ratio over a given time, and the Ext methods let Boss start
 * them. Keys A, Z, R and E start the same moves by hand.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CameraBossBehaviour : MonoBehaviour
{
    public static CameraBossBehaviour INSTANCE;

    public Transform m_BossTransform;
    public Transform m_CenterTransform;

    public Transform m_Container;

    public float m_SizeCenter = 1.6f;
    public float m_SizeBoss = 0.16f;

    /// <summary>
    /// At ratio 1 the camera fills the screen. At ratio 0 it is a box 10% of the screen wide in the
    /// middle.
    /// </summary>
    Rect m_RectCenter = new Rect(0, 0, 1, 1);
    Rect m_RectBoss = new Rect(0.45f, 0.45f, 0.1f, 0.1f);

    void Awake()
    {
        INSTANCE = this;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            StartCoroutine(BossOpenDoor(0.25f));
        }

        if (Input.GetKeyDown(KeyCode.Z))
        {
            StartCoroutine(DezoomOnAllMap(0.5f));
        }

        if (Input.GetKeyDown(KeyCode.R))
        {
            StartCoroutine(GoToCenterAndScaleUp(1.5f));
        }

        if (Input.GetKeyDown(KeyCode.E))
        {
            StartCoroutine(GoToBossAndScaleDown(1.5f));
        }
    }

    void ScaleCameraRect(float ratio)
    {
        Rect newRect = new Rect();
        // Blends linearly from the boss rect to the full rect. At ratio 0.5, x is 0.225 and width
        // is 0.55.
        newRect.x = (m_RectCenter.x - m_RectBoss.x) * ratio + m_RectBoss.x;
        newRect.y = (m_RectCenter.y - m_RectBoss.y) * ratio + m_RectBoss.y;
        newRect.width = (m_RectCenter.width - m_RectBoss.width) * ratio + m_RectBoss.width;
        newRect.height = (m_RectCenter.height - m_RectBoss.height) * ratio + m_RectBoss.height;

        GetComponent<Camera>().rect = newRect;
    }

    void ScaleCameraPos(float ratio)
    {
        Vector3 newPos = new Vector3();

        // At ratio 0 the container is offset by the boss's position relative to the center; at
        // ratio 1 it sits at the world origin. Local positions are subtracted, but the result is
        // written as a world position.
        newPos = (m_BossTransform.localPosition - m_CenterTransform.localPosition) * (1 - ratio);
        m_Container.position = newPos;
    }

    void ScaleCameraSize(float ratio)
    {
        // Ratio 0 gives 0.16, ratio 1 gives 1.6, and ratio 0.5 gives 0.88.
        GetComponent<Camera>().orthographicSize = ratio * (m_SizeCenter - m_SizeBoss) + m_SizeBoss;
    }

    public void ExtBossOpenDoor(float time) { StartCoroutine(BossOpenDoor(time)); }
    public void ExtDezoomOnAllMap(float time) { StartCoroutine(DezoomOnAllMap(time)); }
    public void ExtGoToBossAndScaleDown(float time) { StartCoroutine(GoToBossAndScaleDown(time)); }
    public void ExtGoToCenter(float time) { StartCoroutine(GoToCenter(time)); }

    /// <summary>
    /// Only the viewport rect widens here. Boss follows it with ExtDezoomOnAllMap, which changes
    /// position and size.
    /// </summary>
    IEnumerator BossOpenDoor(float time)
    {
        float _CurTime = 0.0f;
        float _RatioTime = 0.0f;

        // Clamping the elapsed time makes the last step land exactly on ratio 1. A time of zero or
        // less skips the loop and leaves the camera unchanged.
        while (_CurTime < time)
        {
            _CurTime += Time.deltaTime;
            if (_CurTime >= time)
                _CurTime = time;

            _RatioTime = _CurTime / time;
            ScaleCameraRect(_RatioTime);

            yield return new WaitForEndOfFrame();
        }
    }

    IEnumerator DezoomOnAllMap(float time)
    {
        float _CurTime = 0.0f;
        float _RatioTime = 0.0f;

        while (_CurTime < time)
        {
            _CurTime += Time.deltaTime;
            if (_CurTime >= time)
                _CurTime = time;

            _RatioTime = _CurTime / time;
            ScaleCameraPos(_RatioTime);
            ScaleCameraSize(_RatioTime);

            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Moves only the position; size and rect stay as they are.
    /// </summary>
    IEnumerator GoToCenter(float time)
    {

        Debug.Log("Camera boss IN");
        float _CurTime = 0.0f;
        float _RatioTime = 0.0f;

        while (_CurTime < time)
        {
            _CurTime += Time.deltaTime;
            if (_CurTime >= time)
                _CurTime = time;

            _RatioTime = _CurTime / time;
            ScaleCameraPos(_RatioTime);

            yield return new WaitForEndOfFrame();
        }
    }

    IEnumerator GoToCenterAndScaleUp(float time)
    {
        Debug.Log("Camera boss IN");
        float _CurTime = 0.0f;
        float _RatioTime = 0.0f;

        while (_CurTime < time)
        {
            _CurTime += Time.deltaTime;
            if (_CurTime >= time)
                _CurTime = time;

            _RatioTime = _CurTime / time;
            ScaleCameraSize(_RatioTime);
            ScaleCameraPos(_RatioTime);
            ScaleCameraRect(_RatioTime);


            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Runs the full move in reverse and ends at ratio 0, the small boss inset.
    /// </summary>
    IEnumerator GoToBossAndScaleDown(float time)
    {
        Debug.Log("Camera boss DOWN");
        float _CurTime = 0.0f;
        float _RatioTime = 0.0f;

        while (_CurTime < time)
        {
            _CurTime += Time.deltaTime;
            if (_CurTime >= time)
                _CurTime = time;

            _RatioTime = _CurTime / time;

            ScaleCameraSize(1 - _RatioTime);
            ScaleCameraPos(1 - _RatioTime);
            ScaleCameraRect(1 - _RatioTime);
            yield return new WaitForEndOfFrame();
        }
    }
}
