/*
 * Holds references to one level tile's images and lock. Reset fills them from the children
 * Background, Shape, Lock and SelectedImage.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level : MonoBehaviour
{
    public Image levelBgImage;

    public Image levelIconImage;

    public Image levelSelectedImage;

    public GameObject levelLock;
    bool isPressed;

    #region MEETHODS
    void Reset()
    {
        levelBgImage = transform.Find("Background").GetComponent<Image>();
        levelIconImage = transform.Find("Shape").GetComponent<Image>();

        levelLock = transform.Find("Lock").gameObject;
        levelSelectedImage = transform.Find("SelectedImage").GetComponent<Image>();
    }

    /// <summary>
    /// Hides the selection mark each time the tile is enabled; LevelBgSetter shows it again on the
    /// last played level.
    /// </summary>
    private void OnEnable()
    {
        levelSelectedImage.gameObject.SetActive(false);
    }
    #endregion
}
