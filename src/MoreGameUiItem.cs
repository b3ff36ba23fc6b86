/*
 * One tile in the more-games list: SetInfo gives it an image and a link, and a click opens that
 * link unless it is empty.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MoreGameUiItem : MonoBehaviour, IPointerClickHandler {
	[SerializeField]
	RawImage image = null;
	[SerializeField]
	string url = null;
	
	public void SetInfo(Texture2D texture2D, string url) {
		this.url = url;
		image.texture = texture2D;
	}

	public void OnPointerClick(PointerEventData eventData) {
		if (!string.IsNullOrEmpty(url)) {
			Application.OpenURL(url);
		}
	}
}
