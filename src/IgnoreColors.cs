using UnityEngine;

/// <summary>
/// Inspector-set data on a shop ball: the numbers that random generation skips while this ball
/// plays (copied into GameManager.ignoreNumbers).
/// </summary>
public class IgnoreColors : MonoBehaviour
{
    public int[] numbers;
}
