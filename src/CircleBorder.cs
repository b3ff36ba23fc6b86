/*
 * Notifies a Spike when a ball stops touching this object's 2D collider, but only in the scenes
 * listed in Start. A ball or pre-bonus-round ball leaving contact triggers one spike.HitWithWall
 * call per separation.
 */
using UnityEngine;

public class CircleBorder : MonoBehaviour
{
    public Spike spike;
    /// <summary>
    /// Stays false, so collisions are ignored, unless Start finds the current scene in its list.
    /// </summary>
    private bool isToCheck;

    // Start is called before the first frame update
    void Start()
    {
        switch (Navigation.GetCurrentScene())
        {
            case Scenes.ClassicCircle:
            case Scenes.ClassicHexagon:
            case Scenes.ClassicRectangle:
            case Scenes.ClassicTriangle:
            case Scenes.ModernCircle:
            case Scenes.ModernOctagon:
            case Scenes.ModernRectangle:
            case Scenes.ModernTriangle:
            case Scenes.HalloweenCircle:
            case Scenes.ChristmasCircle:

                isToCheck = true;
                break;
        }
    }

    void OnCollisionExit2D(Collision2D collision)
    {
        if (isToCheck)
        {
            if (collision.gameObject.CompareTag(CONSTENT.BALL_TAG) || collision.gameObject.CompareTag(CONSTENT.PRE_BONUS_ROUND_BALL))
            {
                // If spike is left unassigned, this check simply skips the notification.
                if (spike != null)
                {
                    spike.HitWithWall();
                }
            }
        }
    }
}
