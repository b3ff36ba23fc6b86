using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Nudges the object up 0.05 units and then back down, each step lasting the given duration.
/// </summary>
public class MoveBack : MonoBehaviour
{
    public void BallCollidedWithLevel()
    {
        StartCoroutine(MoveAnimation(0.06f));
    }



    IEnumerator MoveAnimation(float duration)
    {
        // The second move starts from the raised position, which returns the object to where it
        // began.
        yield return StartCoroutine(Actions.MoveTo(this.gameObject, new Vector3(this.transform.localPosition.x, this.transform.localPosition.y + 0.05f, this.transform.localPosition.z), duration));
        StartCoroutine(Actions.MoveTo(this.gameObject, new Vector3(this.transform.localPosition.x, this.transform.localPosition.y - 0.05f, this.transform.localPosition.z), duration));
    }
}
