public class Loading : UnityEngine.MonoBehaviour
{
    void Update()
    {
        // Spins the loading icon at 100 degrees per second about the world z axis, independent of
        // frame rate.
        transform.Rotate(UnityEngine.Vector3.forward * 100f * UnityEngine.Time.deltaTime, UnityEngine.Space.World);
    }
}
