/*
 * Moves the object each frame around its parent's origin on a circle of radius range, stretched
 * per axis by the two multiples. antiClock swaps sine and cosine, which reverses the direction.
 * One loop takes about 6.28 seconds.
 */
using UnityEngine;

public class Oscillator : MonoBehaviour
{
    public bool antiClock;
    private float timeCounter;
    private float x, y;
    public float range = 0.1f;
    [Range(1, 2)]
    public float multipleOfX = 1;
    [Range(1, 2)]
    public float multipleOfY = 1;

    void Update()
    {
        timeCounter = timeCounter + Time.deltaTime;

        x = antiClock ? Mathf.Sin(timeCounter) : Mathf.Cos(timeCounter);
        y = antiClock ? Mathf.Cos(timeCounter) : Mathf.Sin(timeCounter);

        x = x * range * multipleOfX;
        y = y * range * multipleOfY;

        // The two-argument Vector3 sets z to 0 on every frame.
        transform.localPosition = new Vector3(x, y);
    }
}
