/*
 * Shrinks the left and right ThreeSlice parts together. From 0.5 s after Start, once a second,
 * both scales ease down by 0.9 × moveDelta over 0.2 s, clamped at 1.15. The repeats stop after
 * both reach that floor.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SyncSizeOctagon : MonoBehaviour
{
    private float moveDelta;

    [SerializeField]
    private GameObject left;

    [SerializeField]
    private GameObject right;

    ThreeSlice tsLeft;
    ThreeSlice tsRight;

    bool leftShrinkDone;
    bool rightShrinkDone;
    void Start()
    {
        tsLeft = left.GetComponent<ThreeSlice>();
        tsRight = right.GetComponent<ThreeSlice>();

        // hitRequired 5 gives 0.17, so each shrink is 0.153; hitRequired 10 halves that.
        moveDelta = 0.17f * (5f/GlobalData.hitRequired);

        InvokeRepeating(nameof(ResizePart), 0.5f, 1f);
    }

    void ResizePart()
    {
        StartCoroutine(ResizingPart());
    }

    IEnumerator ResizingPart()
    {

        // Both parts lerp from the left part's scale, so the right one takes the left's value.
        float from = tsLeft.lScale;
        float to = tsLeft.lScale - moveDelta * 0.9f;
        float duration = 0.2f;


        for (float t = 0; t < 1; t += Time.deltaTime / duration)
        {
            tsLeft.lScale = Mathf.Lerp(from, to, t);
            tsRight.lScale = Mathf.Lerp(from, to, t);
            if (tsLeft.lScale < 1.15f)
            {
                tsLeft.lScale = 1.15f;
                leftShrinkDone = true;
            }

            if (tsRight.lScale < 1.15f)
            {
                tsRight.lScale = 1.15f;
                rightShrinkDone = true;
            }

            yield return null;
        }

        // Repeats stop only after both sides have been clamped at least once.
        if (leftShrinkDone && rightShrinkDone)
        {
            CancelInvoke();
        }
    }
}
