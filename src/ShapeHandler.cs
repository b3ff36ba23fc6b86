/*
 * Stores a shape choice, passed as an int, in a static field that ThreeSixtyManager.Awake reads.
 */
using ThreeSixty;
using UnityEngine;

public class ShapeHandler : MonoBehaviour
{
    public static ShapeType type;

    public void SetShape(int type)
    {
        ShapeHandler.type = (ShapeType)type;
    }
}
