using ThreeSixty;
using UnityEngine;

/// <summary>
/// Colours of the BumpyWheel round's elements (obstacles, the ball's colour switch). They are the
/// scene's ThreeSixtyReferences palette, handed out in its shared order.
/// </summary>
public static class ColorManager
{
    public static Color[] colorSwitchColors
    {
        get { return ThreeSixtyReferences.Instance.blinkColors; }
    }

    public static Color GetSequenceGamePlayElementColor()
    {
        return ThreeSixtyReferences.Instance.GetSequenceBlinkColor();
    }
}
