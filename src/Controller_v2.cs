/*
 * Turns the circle while the pointer is held. A press at or below world y 2.5 starts rotation,
 * release stops it, and each frame the pointer's world x picks the direction. Speed changes
 * through private helpers, one of which persists it in PlayerPrefs under "RotationSpeed".
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class Controller_v2 : MonoBehaviour
{
    public static Controller_v2 Instance;
    public static bool isInGamePLay = true;
    public GameObject circle;
    public static LevelType selectedLevel;

    private bool isRotating = false;
    [SerializeField]
    private Rigidbody2D circleRB;

    public LevelType currentLevel = LevelType.Circle;

    private Camera mainCam;
    public float rotationSpeed = 150.0f;

    private void Awake()
    {
        Instance = this;
        mainCam = Camera.main;
    }

    private void OnEnable()
    {
    }


    private void OnDisable()
    {
    }

    void Start()
    {
        circleRB.gameObject.SetActive(true);
    }

    #region UPDATE
    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            //checking drag point
            Vector2 touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Presses higher than y 2.5 are ignored and do not start rotation.
            if (touchPos.y <= 2.5f)
            {
                isRotating = true;
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            isRotating = false;
        }

        if (isRotating && mainCam != null)
        {
            // Pointer x above 0 gives +1, a counterclockwise turn about z; x at or left of 0 gives
            // -1.
            if (mainCam.ScreenToWorldPoint(Input.mousePosition).x > 0)
            {
                Rotate(1);
            }
            else
            {
                Rotate(-1);
            }
        }
    }

		private void Rotate(int rotationSide)
    {
        // Speed is in degrees per second: 150 at 60 fps turns about 2.5 degrees per frame.
        circleRB.transform.Rotate(Vector3.forward * (rotationSpeed * rotationSide * Time.deltaTime));
    }

    private void OnPieceDead()
    {
        // Each call adds 30 degrees per second.
        rotationSpeed += 30f;
    }

    private void CircleRotationUpdate(float value)
    {
        rotationSpeed = value;
        PlayerPrefs.SetFloat("RotationSpeed", value);
    }

    private void SliderEnabled()
    {
        print("rot enabled");
        float val = PlayerPrefs.GetFloat("RotationSpeed");
        // GetFloat returns 0 for a missing key, so 0 is treated as no saved value and the current
        // speed is kept.
        if (val != 0)
        {
            rotationSpeed = val;
        }
    }
    #endregion

}
