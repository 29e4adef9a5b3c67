using System;
using UnityEngine;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour {

    public float speed; // Standard, desktop speed
    public float mobileSpeed; // Increased speed on mobile because accelerometer is not massive
    public float jumpBoost; // Standard, desktop jump boost
    public float mobileJumpBoost; // Increased jump boost on mobile because accelerometer is not massive
    public float accelerometerCorrection; // Because accelerometer up, isn't necessarily up in Unity, we have to control for the phone being tilted (this is the angle)

    private Rigidbody rb;
    private int count;
    private int currentlyTouchingGrounds;
    private static float ACCELEROMETER_THRESHOLD = 0.1f; // If accelerometer is above (or below) this threshold, we should make a correction
    private DateTime startTime;
    private float mobileMoveUp;


    public Text countText;
    public Text winText;
    public GameObject winPanel;

    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        count = 0;
        SetCountText();
        winText.text = string.Empty; //Clear win UI
        startTime = System.DateTime.Now;
    }

    void Update()
    {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                mobileMoveUp = mobileJumpBoost;
            }
        }
    }

    // Friend to Update: This is where you put code that affects the Physics Engine
    // FixedUpdate is called every time the physics engine resolves (can be multiple times per frame)
    void FixedUpdate()
    {
        // Force is applied only while touching ground, so mid-air the ball can neither steer nor
        // jump again.
        if (IsOnGround())
        {
            Vector3 movement = GetMobileInput() + GetNonMobileInput();
            rb.AddForce(movement);
        }
        mobileMoveUp = 0;
    }

    Vector3 GetMobileInput()
    {
        float mobileMoveHorizontal = Input.acceleration.x;
        float mobileMoveVertical = Input.acceleration.y;

        if (Math.Abs(mobileMoveVertical) > ACCELEROMETER_THRESHOLD) // Only do this if phone is pretty close to Upright
        {
            // For example, y = -0.5 with a correction of 0.5 becomes 0, while y = 0.05 is left
            // unchanged.
            mobileMoveVertical += accelerometerCorrection;
        }

        // mobileSpeed also scales the jump, so the upward force is mobileJumpBoost * mobileSpeed.
        return new Vector3(mobileMoveHorizontal, mobileMoveUp, mobileMoveVertical) * mobileSpeed;
    }

    Vector3 GetNonMobileInput()
    {
        // Standard, keyboard-based movements
        float moveHorizontal = Input.GetAxis("Horizontal");
        float moveVertical = Input.GetAxis("Vertical");
        float moveUp = Input.GetAxis("Jump") * jumpBoost;

        // The jump is likewise scaled twice: Jump axis * jumpBoost * speed.
        return new Vector3(moveHorizontal, moveUp, moveVertical) * speed;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Pick Up"))
        {
            // Destroying the pick-up stops it from being counted again.
            Destroy(other.gameObject);
            ++count;
            SetCountText();
        } else if (other.gameObject.CompareTag("Finish"))
        {
            // The finish is destroyed so Win runs only once.
            Destroy(other.gameObject);
            Win();
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("Ground"))
        {
            // This is a counter rather than a flag, so leaving one ground piece while still on
            // another keeps the ball grounded.
            ++currentlyTouchingGrounds;
        }
    }

    void OnCollisionExit(Collision collision)
    {
        if (collision.gameObject.CompareTag("Ground"))
        {
            --currentlyTouchingGrounds;
        }
    }

    void SetCountText()
    {
        countText.text = "Score: " + count.ToString();
    }

    void Win()
    {
        // Elapsed time is wall-clock time since Start, in fractional seconds.
        winText.text = "You Win!!! \n Final Score: " + count.ToString() + "\n Time (s): " + System.DateTime.Now.Subtract(startTime).TotalSeconds.ToString();
        winPanel.SetActive(true);
    }

    bool IsOnGround()
    {
        return currentlyTouchingGrounds > 0;
    }

}
