/*
 * Hands out random colors from the Inspector list, avoiding the same index twice in a row. One
 * instance is exposed through the static field. Start seeds the last index from the last played
 * level, so the first draw avoids the index chosen for that level.
 */
using UnityEngine;
public class ColorBank : MonoBehaviour
{
    public static ColorBank instance;

    public Color[] colors;

    int lastIndex = 0;
    int currIndex = 0;

    private void Awake()
    {
        // The first instance wins; later copies leave the field unchanged.
        instance = instance == null ? this : instance;
    }

    private void Start()
    {
        string lastLevel = Levels.GetLastPlayedLevel();

        if (lastLevel == Levels.COLOUR_CIRCLE)
            lastIndex = 1;
        else if (lastLevel == Levels.COLOUR_OCTAGON)
            lastIndex = 3;
        else if (lastLevel == Levels.COLOUR_RECTANGLE)
            lastIndex = 3;
        else if (lastLevel == Levels.COLOUR_TRIANGLE)
            lastIndex = 3;
    }

    /// <summary>
    /// On a repeat, the index steps down one, and index 0 moves up to 1. With last 2 and a roll of
    /// 2, it returns colors[1]; with last 0 and a roll of 0, it also returns colors[1].
    /// </summary>
    public Color GetColor()
    {
        currIndex = Random.Range(0, colors.Length);

        if (currIndex != lastIndex)
        {
            lastIndex = currIndex;
            return colors[currIndex];
        }
        else
        {
            if (currIndex == 0)// means red red
            {
                currIndex = 1;
                lastIndex = currIndex;
                return colors[currIndex];
            }
            else
            {
                currIndex--;
                lastIndex = currIndex;
            }
            return colors[currIndex];
        }
    }

    private string GetColorName(int i)
    {
        // Names follow index order 0 to 3; any other index gives "NULL".
        switch (i)
        {
            case 0:
                return "Red";
            case 1:
                return "Gold";
            case 2:
                return "Blue";
            case 3:
                return "Green";
            default:
                return "NULL";
        }
    }
}
