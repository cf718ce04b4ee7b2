/*
 * Jitters a transform around the local position it had when enabled, for a time that Shake sets
 * and Update counts down, then puts it back.
 */
using UnityEngine;

public class CamShake : MonoBehaviour {
    public Transform camTransform;

    public float shakeDuration;
    public float shakeAmount = 0.7f;
    public float decreaseFactor = 1.0f;

    bool m_ShakeEnd = false;
    Vector3 originalPos;

    void Awake() {
        if (camTransform == null) {
            camTransform = GetComponent(typeof(Transform)) as Transform;
        }
    }

    void OnEnable() {
        originalPos = camTransform.localPosition;
    }

    void Update() {
        if (shakeDuration > 0) {
            camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;

            // decreaseFactor scales the countdown. At 2, Shake(0.25f) lasts 0.125 seconds.
            shakeDuration -= Time.deltaTime * decreaseFactor;
        }
        else if (!m_ShakeEnd)
        {
            // Restores the rest position once per shake rather than on every idle frame.
            m_ShakeEnd = true;
            shakeDuration = 0f;
            camTransform.localPosition = originalPos;
        }
    }

    public void Shake(float duration = 0.25f)
    {
        m_ShakeEnd = false;
        shakeDuration = duration;
    }
}
