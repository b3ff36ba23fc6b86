/*
 * Scales the button to 0.9 on press and back to 1 on release with 0.1-second DOTween tweens.
 * SetUpdate(true) runs them on unscaled time, so they still play while timeScale is 0.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[RequireComponent (typeof(Button))]
public class ButtonAnimation : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	public RectTransform rect;

	/// <summary>
	/// Turns off the Button's own transition so the scale tween is the only press feedback.
	/// </summary>
	void Reset ()
	{
		rect = gameObject.GetComponent<RectTransform> ();
		GetComponent<Button> ().transition = Selectable.Transition.None;
	}

	#region IPointerUpHandler implementation

	public void OnPointerUp (PointerEventData eventData)
	{
		rect.DOScale (1, 0.1f).SetEase (Ease.OutQuad).SetUpdate (true);
	}

	#endregion

	#region IPointerDownHandler implementation

	public void OnPointerDown (PointerEventData eventData)
	{
		rect.DOScale (0.9f, 0.1f).SetEase (Ease.OutQuad).SetUpdate (true);
	}
	#endregion
}
