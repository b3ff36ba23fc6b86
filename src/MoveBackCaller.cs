/*
 * Forwards the call to the assigned MoveBack, so CollisionEnter can trigger its nudge through a
 * parent lookup.
 */
using UnityEngine;

public class MoveBackCaller : MonoBehaviour
{
    public MoveBack moveback;

    public void CallMoveback()
    {
        moveback.BallCollidedWithLevel();
    }
}
