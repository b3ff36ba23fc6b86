/*
 * Closes a gap step by step. From 0.5 s after Start, once a second, the part eases by moveDelta
 * over lerpTime, along x toward lastPos or upward along y. It stops repeating once its x is within
 * 0.2 of lastPos. Octagon parts start at x -0.9 with target 0.05, and the step shrinks as
 * GlobalData.hitRequired grows.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MovableOctPart : MonoBehaviour
{
    /// <summary>
    /// Static, so every instance shares it, and the last Start to run sets it for all.
    /// </summary>
    public static float moveDelta = 0.15f;

    [SerializeField]
    private Type levelType;

    public float lerpTime = 0.1f;
    public float lastPos = -0.1f;
    public bool isMoveX = true;
    [SerializeField]
    private static bool allToggle = false;

    private enum Type { Octagon, Rectangle }

    void Start()
    {
        if (levelType == Type.Octagon)
        {
            transform.localPosition = new Vector3(-0.9f, 0f, 0f);
            lastPos = 0.05f;
            // hitRequired 5 gives a step of 0.17. From 0.95 away, five moves bring the distance to
            // about 0.10, and the next tick cancels.
            moveDelta = 0.17f * (5f/GlobalData.hitRequired);
        }
        else if (levelType == Type.Rectangle)
        {
            // hitRequired 10 gives a step of 0.11, and 20 gives 0.055.
            moveDelta = 0.11f * (10f/GlobalData.hitRequired);
        }

        InvokeRepeating(nameof(IncreaseGap), 0.5f, 1f);
    }

    private void OnDisable()
    {
        CancelInvoke(nameof(IncreaseGap));
    }


    void IncreaseGap()
    {
        // The distance test uses x even when the part moves along y.
        if (Mathf.Abs(transform.localPosition.x - this.lastPos) > 0.2f)
        {
            if (isMoveX)
            {
                StartCoroutine(MoveItX(moveDelta, lerpTime));
            }
            else
            {
                StartCoroutine(MoveItY(moveDelta, lerpTime));
            }
        }
        else
        {
            // Cancels every pending Invoke on this component, not only IncreaseGap.
            CancelInvoke();
        }
    }

    IEnumerator MoveItX(float step, float duration)
    {
        float initPos = transform.localPosition.x;
        float endPos = 0f;
        // The direction is chosen so each step heads toward lastPos.
        if (transform.localPosition.x < this.lastPos)
        {
            endPos = transform.localPosition.x + step;
        }
        if (transform.localPosition.x > this.lastPos)
        {
            endPos = transform.localPosition.x - step;
        }
        // The loop exits before t reaches 1, so a move can stop slightly short of endPos, and the
        // next step starts from there.
        for (float t = 0; t < 1f; t += Time.deltaTime / duration)
        {
            transform.localPosition = new Vector3(Mathf.Lerp(initPos, endPos, t), transform.localPosition.y, transform.localPosition.z);
            yield return null;
        }
    }

    IEnumerator MoveItY(float step, float duration)
    {
        float initPos = transform.localPosition.y;
        // Y moves always go upward by step.
        float endPos = transform.localPosition.y + step;
        for (float t = 0; t < 1f; t += Time.deltaTime / duration)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, Mathf.Lerp(initPos, endPos, t), transform.localPosition.z);
            yield return null;
        }
    }
}
