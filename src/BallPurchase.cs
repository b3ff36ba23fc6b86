/*
 * Stores the child references and sounds for one purchasable ball in the shop. Reset fills every
 * field from children found by fixed names, so the prefab's hierarchy must keep those names.
 */
using UnityEngine;
using UnityEngine.UI;

public class BallPurchase : MonoBehaviour
{
    public string ballId;
    [HideInInspector]
    public bool owened;
    public Image selectedImage, deselectedImage;
    public AudioSource bounceSound, destroySound;
    public AudioClip bounceClip, destroyClip;
    public ParticleSystem explossionParticle;

    public Image ballImage;

    public GameObject price;
    public Text point;
    public Image pointImage;
    public Image alreadyBought;
    public Image lockImage;

    public IgnoreColors ignoreColors;


    /// <summary>
    /// Unity calls Reset in the editor when the component is added or reset; a missing child makes
    /// Find return null and GetComponent throw.
    /// </summary>
    void Reset()
    {
        // Example: an object named "Item (5)" trims to "5)", then to "5", giving "ball_5".
        ballId = "ball_" + gameObject.name.TrimStart('I', 't', 'e', 'm', ' ', '(').TrimEnd(')');
        //-----Getting Component On Charater With There Name
        selectedImage = transform.Find("SelectedImage").GetComponent<Image>();
        deselectedImage = transform.Find("Unselected").GetComponent<Image>();
        bounceSound = transform.Find("BounceSound").GetComponent<AudioSource>();
        destroySound = transform.Find("BurstSound").GetComponent<AudioSource>();
        // The clips are copied from the same sources so they stay at hand if the sources' clip is
        // changed later.
        bounceClip = transform.Find("BounceSound").GetComponent<AudioSource>().clip;
        destroyClip = transform.Find("BurstSound").GetComponent<AudioSource>().clip;

        //------Getting ExplossionParticle
        explossionParticle = transform.Find("ExplossionParticle").GetComponent<ParticleSystem>();
        ballImage = transform.Find("Ball").GetComponent<Image>();


        price = transform.Find("Price").gameObject;
        point = transform.Find("Price").gameObject.transform.Find("Point").GetComponent<Text>();
        pointImage = transform.Find("Price").gameObject.transform.Find("PointImage").GetComponent<Image>();
        alreadyBought = transform.Find("AlreadyBought").GetComponent<Image>();
        lockImage = transform.Find("Lock").gameObject.GetComponent<Image>();

        ignoreColors = transform.Find("Ball").GetComponent<IgnoreColors>();
    }
}
