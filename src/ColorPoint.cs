/*
 * Moves a collectible point when the ball enters its trigger. The point jumps to the mirror of its
 * last position with random jitter, the score goes up by one and a sound plays. ShowHidePearl,
 * called from outside, starts ShowPearl once the score passes a random threshold. ShowPearl
 * parents a pearl under the game circle, pulses it, moves it to three random spots and then hides
 * it. The running ShowPearl enumerator is stored in GameManager.Instance.showRuby so HidePearl can
 * stop it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class ColorPoint : MonoBehaviour
{
	public GameObject point;
    public float diamondXPos = 0.5f;
    public float diamondYPos = 0.1f;
    public float rubyPos = 1.0f;
    public GameObject shield;
    private Vector2 lastPosition;
    private bool isShowingShield = false;
    private int minShowPearlScore;
    private int minShowShieldScore;

    void Start(){
        lastPosition = gameObject.transform.position;
        // The fields start at 0, and the integer Random.Range excludes its max, so the first pearl
        // needs a score above 10 to 14.
        minShowPearlScore += Random.Range(10,15);
        minShowShieldScore += Random.Range(20,25);
    }
    bool isPearlShowing = false;
    GameObject activePearl;
    GameObject pearlPoint;
	void Update ()
	{
        // Sets the point's world rotation to Euler(0, 0, 1) every frame, so it does not turn with
        // its parent.
        point.transform.rotation = Quaternion.Euler(Vector3.forward);
	}
    public void ShowHidePearl(){
        // Each showing raises the threshold by another 10–14. For example, with a threshold of 12,
        // a score of 13 shows a pearl and the next threshold becomes 22–26. isPearlShowing blocks
        // overlapping pearls.
        if(GlobalData.score > minShowPearlScore && !isPearlShowing){
            minShowPearlScore += Random.Range(10,15);
            OnShowPearl();
        }
    }

    public void OnShowPearl(){
        GameManager.Instance.showRuby = ShowPearl();
        StartCoroutine(GameManager.Instance.showRuby);  
    }

    IEnumerator ShowPearl()
    {
        isPearlShowing = true;
        GlobalData.countTotalShowedPEARL++;
        activePearl = Instantiate(GameManager.Instance.pearl);
        pearlPoint = activePearl.transform.Find("Point").gameObject;
        activePearl.transform.parent = GameManager.Instance.circle.transform;
        activePearl.transform.position = GetRandomPos();
        // The pearl's Point child pulses up to 1.1 and back to 1.0 before the pearl starts moving.
        StartCoroutine(Actions.ZoomTo(pearlPoint, new Vector2(1.1f,1.1f), 0.3f));
        yield return Wait.SP_3;
        StartCoroutine(Actions.ZoomTo(pearlPoint, new Vector2(1.0f,1.0f), 0.3f));
        yield return Wait.S_1;
        activePearl.transform.position = GetRandomPos(); 
        yield return Wait.S_1;
        activePearl.transform.position = GetRandomPos(); 
        yield return Wait.S_1;
        activePearl.transform.position = GetRandomPos(); 
        yield return Wait.S_4;
        // Skips hiding if the pearl object has already been destroyed.
        if(activePearl != null)
            StartCoroutine (HidePearl ());
    }

    public IEnumerator HidePearl(){
        // Stops the stored ShowPearl enumerator, so a hide started from elsewhere will not be
        // followed by further moves or a second hide.
        StopCoroutine(GameManager.Instance.showRuby);
        StartCoroutine(Actions.ZoomTo(pearlPoint, new Vector2(1.1f,1.1f), 0.3f));     
        yield return Wait.SP_3;
        StartCoroutine(Actions.ZoomTo(pearlPoint, new Vector2(2.029091f,2.029091f), 0.2f));
        StartCoroutine (Actions.FadeTo (pearlPoint, 0.0f, 0.2f));
        yield return Wait.SP_2;
        // Clears the flag before Destroy so the next threshold can spawn a new pearl.
        isPearlShowing = false;
        Destroy (activePearl);
        yield return null;
    }

    private Vector2 GetRandomPos(){
        return new Vector2(Random.Range(-rubyPos,rubyPos),Random.Range(-rubyPos,rubyPos));
    }

	void OnTriggerEnter2D (Collider2D collider)
	{
		if (collider.gameObject.tag == CONSTENT.BALL_TAG)
		{
			// Mirrors through the origin, so (0.8, 0.2) becomes (-0.8, -0.2). lastPosition stores
			// the unjittered point, so jitter never builds up across hits.
			Vector2 p = new Vector2(-lastPosition.x, -lastPosition.y);
			lastPosition = p;
            gameObject.transform.position = new Vector2(p.x + Random.Range(-diamondXPos,diamondXPos), p.y + Random.Range(-diamondYPos,diamondYPos));
			GlobalData.score++;
			SoundManager.PlaySound (SoundManager.Instance.point);
		}
        
	}
}
