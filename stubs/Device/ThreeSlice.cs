// Stand-in for the ThreeSlice sprite-slicing component: keeps its scale, draws nothing.
using UnityEngine;

public class ThreeSlice : MonoBehaviour
{
    public float lScale;
}
