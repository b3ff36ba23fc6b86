/*
 * Slowly turns the circle back toward zero rotation. From 0.5 s after Start, once a second, it
 * eases the local z angle by degreeToChange over about 0.3 s. It stops repeating once the angle
 * reaches a multiple of 360. rotated sums the requested turns.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class CircleBehavior : MonoBehaviour
{

    float rotated = 0f;
    public float degreeToChange = 1f;
    public float initRotation = 30.0f;

    void Start()
    {
        initRotation = transform.eulerAngles.z;
        // The step depends on hits needed: hitRequired 20 gives 0.5 degrees per step, and 5 gives
        // 2.
        degreeToChange = 10f/GlobalData.hitRequired;
        InvokeRepeating(nameof(IncreaseCircleGap), 0.5f, 1f);
    }

    void IncreaseCircleGap()
    {
        StartCoroutine(RotateWithLerp(degreeToChange));
        rotated += degreeToChange;
    }

    IEnumerator RotateWithLerp(float degree)
    {
        float from = gameObject.transform.localEulerAngles.z;
        float to = 0.0f;

        // Unity reports angles in 0..360, so below 180 the angle decreases and above it increases,
        // both heading toward 0/360.
        if(from < 180)
        {
            to = gameObject.transform.localEulerAngles.z - degree;
        }
        else
        {
            to = gameObject.transform.localEulerAngles.z + degree;
        }

        float duration = 0.3f;
        for (float t = 0; t < 1; t += Time.deltaTime / duration)
        {
            // The cast truncates z+0.2, so any z in 0..0.8 or 359.8..360 counts as zero; z of 0.5
            // gives 0 and cancels the repeats.
            if(((int)(gameObject.transform.localEulerAngles.z + 0.2f)) % 360 != 0)
            {
                Vector3 angles;
                angles.x = 0.0f;
                angles.y = 0.0f;
                angles.z = Mathf.Lerp(from, to, t);
                gameObject.transform.localEulerAngles = angles;
            }
            else
            {
                CancelInvoke(nameof(IncreaseCircleGap));
            }
            yield return null;
        }
    }
}
