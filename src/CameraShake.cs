using UnityEngine;

/// <summary>
/// Shakes the camera around the position it had when the shake started, in x and y only.
/// </summary>
public class CameraShake : MonoBehaviour
{
    public static CameraShake Instance;

    public Transform camTransform;
    float shakeDuration;
    [SerializeField]
    float shakeAmount = 0.7f;
    [SerializeField]
    float decreaseFactor = 1.0f;

    Vector3 originalPos;

    bool canShake;
    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }

        if (camTransform == null)
        {
            camTransform = GetComponent(typeof(Transform)) as Transform;
        }
    }

    void OnEnable()
    {
        // Stores the rest position, which ShakeCamera takes again when no shake is running.
        originalPos = camTransform.localPosition;
    }

    void Update()
    {
        if (shakeDuration > 0)
        {
            Vector3 delta = Random.insideUnitSphere * shakeAmount;
            delta.z = 0;
            camTransform.localPosition = originalPos + delta;

            shakeDuration -= Time.deltaTime;
            // Amplitude drops by decreaseFactor each second, down to zero. For example, amount
            // 0.7 with decay 0.1 gives 0.65 after half a second.
            shakeAmount = Mathf.Max(0f, shakeAmount - decreaseFactor * Time.deltaTime);
        }

        else if (canShake)
        {
            // canShake makes the position reset happen once after a shake ends, not every frame.
            canShake = false;
            shakeDuration = 0f;
            camTransform.localPosition = originalPos;
        }
    }

    public void ShakeCamera(float amount, float delay, float decay)
    {
        // A shake still running keeps its rest position, as the camera is displaced.
        if (!canShake)
            originalPos = camTransform.localPosition;
        canShake = true;
        shakeDuration = delay;
        shakeAmount = amount;
        decreaseFactor = decay;
    }
}
