/*
 * Shakes a transform around a rest position. SetOriginalPos records that position and starts
 * shaking. Update jitters it within shakeAmount while shake counts down by decreaseFactor per
 * second, then restores the rest position and stops.
 */
using UnityEngine;

public class EnemyShake : MonoBehaviour {
    public Transform enemyTransform;
    public float shake = 0;

    public float shakeAmount = 0.7f;
    public float decreaseFactor = 1.0f;

    public Vector3 originalPos;

    public bool enemyShake = false;

    void Awake()
    {
        if (enemyTransform == null)
        {
            enemyTransform = (Transform)GetComponent(typeof(Transform));
        }
    }

    void OnEnable()
    {
        originalPos = enemyTransform.localPosition;
    }

    void Update()
    {
        if (enemyShake == true) {
            if (shake > 0)
            {
                enemyTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;
                // With shake 0.5 and decreaseFactor 1 the jitter lasts about half a second. If
                // shake is not above zero when SetOriginalPos is called, the next frame just snaps
                // back and stops.
                shake -= Time.deltaTime * decreaseFactor;
            }
            else
            {
                shake = 0f;
                enemyShake = false;
                enemyTransform.localPosition = originalPos;
            }
        }
    }
    public void SetOriginalPos(Vector3 pos) {
        originalPos = pos;
        enemyShake = true;
    }
}
