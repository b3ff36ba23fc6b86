/*
 * Paints both slices with one ColorBank color at Start and keeps it in color.
 */
using UnityEngine;

public class ColorSetter : MonoBehaviour
{
    public SpriteRenderer slice1;
    public SpriteRenderer slice2;
    public Color color;

    private void Start()
    {
        color = ColorBank.instance.GetColor();
        slice1.color = color;
        slice2.color = color;
    }
}
