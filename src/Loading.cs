/*
 * Spins its object about world Z at 100 degrees per second.
 */
using UnityEngine;

public class Loading : MonoBehaviour
{
    void Update()
    {
        transform.Rotate(Vector3.forward * 100f * Time.deltaTime, Space.World);
    }
}
