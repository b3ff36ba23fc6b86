/*
 * Static coroutine helpers animate Unity objects over a duration: alpha fades for sprites, UI
 * images, texts, text meshes and particle start colors, a sprite color tint, scaling, moving and
 * shaking. There is also a one-step rotation and a lookup of tagged children. Each coroutine
 * advances a progress value t by Time.deltaTime / duration per frame and yields null. Callers must
 * start them with StartCoroutine, and they follow scaled time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using TMPro;
using System.Collections.Generic;
using System.Linq;

public class Actions : MonoBehaviour
{
	public static IEnumerator FadeTo (GameObject obj, float targetAlpha, float duration)
	{
		float alpha = obj.GetComponent<SpriteRenderer> ().color.a;
		// t grows by deltaTime/duration, so the fade lasts about duration seconds. The last frame's t is
		// below 1, so alpha may stop just short of targetAlpha. RGB is forced to white.
		for (float t = 0.0f; t < 1.0f; t += Time.deltaTime / duration) {
			Color newColor = new Color (1, 1, 1, Mathf.Lerp (alpha, targetAlpha, t));
			obj.GetComponent<SpriteRenderer> ().color = newColor;
			yield return null;
		}
	}

	/// <summary>
	/// Works like the sprite fade, including forcing RGB to white, so any tint on the image is lost
	/// on the first frame.
	/// </summary>
	public static IEnumerator FadeTo (Image image, float targetAlpha, float duration)
	{
		float alpha = image.color.a;
		for (float t = 0.0f; t < 1.0f; t += Time.deltaTime / duration) {
			Color newColor = new Color (1, 1, 1, Mathf.Lerp (alpha, targetAlpha, t));
			image.color = newColor;
			yield return null;
		}
	}

    /// <summary>
    /// Keeps the image's current RGB, read again each frame, so only alpha changes.
    /// </summary>
    public static IEnumerator FadeToWithColor (Image image, float targetAlpha, float duration)
	{
		float alpha = image.color.a;
		for (float t = 0.0f; t < 1.0f; t += Time.deltaTime / duration) {
			Color newColor = new Color (image.color.r, image.color.g, image.color.b , Mathf.Lerp (alpha, targetAlpha, t));
			image.color = newColor;
			yield return null;
		}
	}

	public static IEnumerator FadeTo (Text text, float targetAlpha, float duration)
	{
		float alpha = text.color.a;
		for (float t = 0.0f; t < 1.0f; t += Time.deltaTime / duration) {
			Color newColor = new Color (1, 1, 1, Mathf.Lerp (alpha, targetAlpha, t));
			text.color = newColor;
			yield return null;
		}
	}


	/// <summary>
	/// Unlike the sprite, Image and Text fades, this keeps the text mesh's RGB and changes only
	/// alpha.
	/// </summary>
	public static IEnumerator FadeTo (TextMesh text, float targetAlpha, float duration)
	{
		float alpha = text.color.a;

        for (float t = 0.0f; t < 1.0f; t += Time.deltaTime / duration)
        {
            Color newColor = new Color (text.color.r, text.color.g, text.color.b, Mathf.Lerp (alpha, targetAlpha, t));

			text.color = newColor;
			yield return null;
		}
	}

    /// <summary>
    /// r, g and b are given on a 0–255 scale and divided by 255, so r = 255 lerps toward 1.0. Alpha
    /// is always driven toward 1, so a transparent sprite ends up nearly opaque.
    /// </summary>
    public static IEnumerator ChangeColorTo(GameObject obj, float r, float g, float b, float duration)
    {
        float fromR = obj.GetComponent<SpriteRenderer>().color.r;
        float fromG = obj.GetComponent<SpriteRenderer>().color.g;
        float fromB = obj.GetComponent<SpriteRenderer>().color.b;
        float alpha = obj.GetComponent<SpriteRenderer> ().color.a;
        for (float t = 0.0f; t < 1.0f; t += Time.deltaTime / duration)
        {
            Color newColor = new Color(Mathf.Lerp(fromR, r/255f, t), Mathf.Lerp(fromG, g/255f, t), Mathf.Lerp(fromB, b/255f, t), Mathf.Lerp(alpha, 1.0f, t));
            obj.GetComponent<SpriteRenderer>().color = newColor;
            yield return null;
        }
    }

    /// <summary>
    /// Changes the start color, which only affects particles emitted after each change. RGB is
    /// forced to white.
    /// </summary>
    public static IEnumerator FadeTo (ParticleSystem particles, float targetAlpha, float duration)
	{
        float alpha = particles.startColor.a;
		for (float t = 0.0f; t < 1.0f; t += Time.deltaTime / duration) {
            particles.startColor = new Color (1, 1, 1, Mathf.Lerp (alpha, targetAlpha, t));
			yield return null;

		}
	}

	/// <summary>
	/// Lerps from the current scale rather than a saved start, so each frame covers a growing
	/// fraction t of what is left. The scale eases out and gets close to the target well before t
	/// reaches 1. On the first frame t is 0, so nothing changes.
	/// </summary>
	public static IEnumerator ZoomTo (GameObject obj, Vector3 scale, float duration)
	{
        for (float t=0; t<1; t += Time.deltaTime / duration)
        {
            
            obj.transform.localScale = Vector3.Lerp(obj.transform.localScale, scale, t); 
            yield return null;
        }
	}

    /// <summary>
    /// Uses the same lerp-from-current pattern as ZoomTo, applied to localPosition, so the movement
    /// eases out.
    /// </summary>
    public static IEnumerator MoveTo (GameObject obj, Vector3 target, float duration)
    {
        for (float t=0; t<1; t += Time.deltaTime / duration)
        {
            
            obj.transform.localPosition = Vector3.Lerp(obj.transform.localPosition, target, t); 
            yield return null;
        }
    }

    /// <summary>
    /// Saves the start and increments t before the lerp, so the last frame's t is at least 1.
    /// Vector3.Lerp clamps t, so the rect lands exactly on position. The z component is dropped
    /// when the result is assigned to anchoredPosition.
    /// </summary>
    public static IEnumerator MoveTo (RectTransform rect, Vector3 position, float duration) {
		Vector3 startPosition = rect.anchoredPosition;
		float t = 0.0f;
		while (t < 1f) {
			t +=  Time.deltaTime / duration;
			rect.anchoredPosition = Vector3.Lerp (startPosition, position, t);
			yield return null;
		}
	}

	/// <summary>
	/// This is not a coroutine. Each call moves one step, at a rate of Time.deltaTime * 8, toward
	/// facing away from target, so it has to be called every frame. Zeroing x and y keeps only the
	/// z and w parts of the look rotation.
	/// </summary>
	public static void RotateAgainstObject (GameObject obj, GameObject target)
	{
		Quaternion newRotation = Quaternion.LookRotation (obj.transform.position - target.transform.position, Vector3.forward);
		newRotation.x = 0;
		newRotation.y = 0;
		
		obj.transform.rotation = Quaternion.Slerp (obj.transform.rotation, newRotation, Time.deltaTime * 8);

	}

	/// <summary>
	/// Offsets add up from the current position each frame, so the object wanders rather than
	/// jittering around a fixed point. Only the snap back to startPosition at the end undoes that.
	/// If the coroutine is stopped early, the object stays displaced.
	/// </summary>
	public static IEnumerator DoShake (GameObject obj, float shakeAmount, float duration)
	{	
        Vector3 startPosition = obj.transform.localPosition;
        float t = 0.0f;
        while (t < 1.0f)
        {
            t += Time.deltaTime / duration;
            obj.transform.localPosition = obj.transform.localPosition + Random.insideUnitSphere * shakeAmount;
            yield return null;
        }
        obj.transform.localPosition = startPosition;
	}

	/// <summary>
	/// Only x is shaken. Assigning a Vector2 sets local z to 0 until the final restore.
	/// </summary>
	public static IEnumerator DoShakeX (GameObject obj, float shakeAmount, float duration)
	{	
        Vector3 startPosition = obj.transform.localPosition;
        float t = 0.0f;
        while (t < 1.0f)
        {
            t += Time.deltaTime / duration;
            Vector2 shakenPosition = obj.transform.localPosition + Random.insideUnitSphere * shakeAmount;
            obj.transform.localPosition = new Vector2(shakenPosition.x, obj.transform.localPosition.y);
            yield return null;
        }
        obj.transform.localPosition = startPosition;
        
	}

    /// <summary>
    /// Only direct children are checked, not deeper descendants. The method returns an empty array
    /// when none match.
    /// </summary>
    public static GameObject[] FindGameObjectsWithTagInChild(GameObject parentGameObject, string tag) {
        return parentGameObject.transform.Cast<Transform>().Where(c => c.gameObject.tag == tag).Select(c => c.gameObject).ToArray();
    }
}
