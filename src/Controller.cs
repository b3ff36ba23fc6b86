/*
 * Turns presses into rotation of the circle's rigidbody. Update sets isRotating on mouse down and
 * clears it on mouse up, unless the pointer or a touch is over UI. FixedUpdate rotates while the
 * press lasts, the game is unpaused and gameplay is on. In non-modern scenes, the side of the
 * screen picks the direction, and each step is broadcast through OnCircleRotate.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using System;

public class Controller : MonoBehaviour
{  
	//Variables
	public GameObject spike;
	public GameObject circle;

	[Header ("Settings")]
	public float rotationSpeed = 10f;

    public static bool isInGamePLay = true;
    /// <summary>
    /// Starts with an empty handler, so it can be invoked with no subscribers.
    /// </summary>
    public static Action<int> OnCircleRotate = delegate { };   

	//Private Variables
	Rigidbody2D circleRB, spikeRB;
	Camera mainCam;
	public bool isRotating;
    bool isModern;
    public static Controller instance;
    void Awake()
    {
        instance = (instance == null) ? this : instance;
    }
    void Start ()
	{
        mainCam = Camera.main;
		circleRB = circle.GetComponent<Rigidbody2D> ();

        if (Navigation.GetCurrentScene() == Scenes.ModernCircle || Navigation.GetCurrentScene() == Scenes.ModernTriangle
            || Navigation.GetCurrentScene() == Scenes.ModernRectangle || Navigation.GetCurrentScene() == Scenes.ModernOctagon)
        {
            isModern = true;
        }
    }

	void Update ()
	{
        foreach (Touch touch in Input.touches)
        {
            // Any touch over a UI element skips input for the frame, leaving the press state as it
            // was.
            if (EventSystem.current.IsPointerOverGameObject(touch.fingerId))
                return;
        }

        if (EventSystem.current.IsPointerOverGameObject())
            return;

        if (Input.GetMouseButtonDown(0))
        {
            Vector2 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			isRotating = true;
		}

		if (Input.GetMouseButtonUp (0)) {
            isRotating = false;
		}
	}

	void FixedUpdate(){
		if (isRotating && !GlobalData.isInPause && isInGamePLay) {
            Vector2 pos = mainCam.ScreenToWorldPoint(Input.mousePosition);
            if (!isModern)
            {                
                // World x above 0 is the right half of the view. Rotation is +1 there and -1 on
                // the left, sent to listeners with the same sign.
                if (pos.x > 0)
                {
					Rotate (1);
                    OnCircleRotate(1);

				} else {
					Rotate (-1);
                    OnCircleRotate(-1);
                }
            }
            else
            {
                if (pos.x > 0)
                {
                    Rotate(-1);
                }
                else
                {
                    Rotate(-1);
                }
            }
        }
	}	

	void Rotate(int rotationSide){
		// Degrees per second times the physics step. Example: speed 10 with a 0.02 s step adds 0.2
		// degrees per call.
		circleRB.MoveRotation (circleRB.rotation + (rotationSide * rotationSpeed * Time.fixedDeltaTime));
	}	
}
