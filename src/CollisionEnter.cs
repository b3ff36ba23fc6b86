/*
 * Reacts to contacts with this object. It counts at most one hit per cooldown window into
 * GlobalData.hit. It resets a Blink and fires a MoveBackCaller found on the other collider's
 * parents. Shortly after, it fades an optional overlay sprite to a new ColorBank color.
 */
using System.Collections;
using UnityEngine;

public class CollisionEnter : MonoBehaviour
{
    private bool isHitCoolingDown = false;


    public SpriteRenderer overloadImageRend;

    public Color firstTargetColor;

    private void Awake()
    {
        // The overlay starts with the Inspector color until a hit recolors it.
        if (overloadImageRend != null)
            overloadImageRend.color = firstTargetColor;
    }

    void OnCollisionEnter2D(Collision2D collision)
    {

        // isHitCoolingDown lets a burst of contacts count as one hit until the wait in IncreaseHit ends.
        if (!isHitCoolingDown)
        {
            isHitCoolingDown = true;

            // StartCoroutine cannot run on an inactive object, hence the check.
            if (this.gameObject.activeInHierarchy)
                StartCoroutine(IncreaseHit());
        }


        var blink = collision.collider.GetComponentInParent<Blink>();

        if (blink != null && blink.isActiveAndEnabled)
            blink.ResetBlink();

        var moveback = collision.collider.GetComponentInParent<MoveBackCaller>();

        if (moveback != null && moveback.isActiveAndEnabled)
            moveback.CallMoveback();


        // The 0.04 s delay followed by a 0.06 s fade gives a brief flash before the new color
        // settles.
        Invoke(nameof(ResetColor), 0.04f);
    }

    void ResetColor()
    {
        if (overloadImageRend != null && this.gameObject.activeInHierarchy)
            StartCoroutine(this.ChangeColor(this.overloadImageRend, this.overloadImageRend.color, ColorBank.instance.GetColor()));
    }

    IEnumerator IncreaseHit()
    {
        GlobalData.hit++;
        // The cooldown lasts PV.WAIT_FOR_P2; contacts during it add no hits.
        yield return PV.WAIT_FOR_P2;
        isHitCoolingDown = false;
    }

    IEnumerator ChangeColor(SpriteRenderer sRend, Color fromColor, Color toColor)
    {
        float t = 0f;
        float givenTime = 0.06f;
        while (t <= givenTime)
        {
            t += Time.deltaTime;
            float percentage = t / givenTime;
            sRend.color = Color.Lerp(fromColor, toColor, percentage);
            yield return null;
        }
        // The loop can end with percentage just short of 1, so the target color is set exactly at
        // the end.
        sRend.color = toColor;
    }
}
