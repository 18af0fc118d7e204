using UnityEngine;

public class SwipeGesture : MonoBehaviour
{
    // Delegate	and event for	notifying when	swipes occur
    public delegate void Swipe(string swipeDirection, Vector3 swipeRotation, Vector3 playerRotateDirection);
    public static event Swipe OnSwipe;

    // Mouse positions for swipe detection
    private Vector2 startPos, endPos;

    // Start and end times for the swipe, used to calculate velocity
    private float startTime, endTime;

    // Minimum velocity and distance of a swipe
    private float minVelocity = 500.0f;
    private float minSwipeDistance = 20.0f;

    // X-Y vectors for angle calculation
    private Vector2 mXAxis = new Vector2(1.0f, 0);
    private Vector2 mYAxis = new Vector2(0, 1.0f);
    float angleRange = 45.0f;

    void Update()
    {
        // With no subscribers all input is skipped, so a press made then never sets startPos for a
        // later release.
        if (OnSwipe == null) return;

        // Standalone input (mouse)
        if (Input.GetMouseButtonDown(0))
        {
            startPos = Input.mousePosition;
            startTime = Time.time;
        }
        else if (Input.GetMouseButtonUp(0))
        {
            endPos = Input.mousePosition;
            float deltaTime = Time.time - startTime;

            Vector2 swipeVector = endPos - startPos;
            // Pixels per second. A press and release in the same frame make deltaTime zero, giving
            // infinity or NaN, so the distance check is what filters those. Example: 100 px in 0.1
            // s is 1000, which passes the 500 minimum.
            float velocity = swipeVector.magnitude / deltaTime;

            CheckForSwipe(velocity, swipeVector);
        }
    }

    void CheckForSwipe(float velocity, Vector2 swipeVector)
    {
        // Check if the swipe speed is enough and fast and not random by chehcking the minimum swipe distance

        if (velocity > minVelocity && swipeVector.magnitude > minSwipeDistance)
        {
            swipeVector.Normalize();
            // The dot product of a unit vector with the x axis is the cosine, and Acos maps it to
            // 0..180 degrees. Under 45 means right, and over 135 means left.
            float angleOfSwipe = Vector2.Dot(swipeVector, mXAxis);
            angleOfSwipe = Mathf.Acos(angleOfSwipe) * Mathf.Rad2Deg;

            if (angleOfSwipe < angleRange)
            {
                OnSwipe("right",new Vector3(0,0,-90), new Vector3(0,0,-90));

            }
            else if ((180.0f - angleOfSwipe) < angleRange)
            {
                OnSwipe("left", new Vector3(0, 0, 90), new Vector3(0, 0, 90));
            }
            else
            {
                // The same test against the y axis. An exact 45-degree diagonal fails every strict
                // comparison and fires no event.
                angleOfSwipe = Vector2.Dot(swipeVector, mYAxis);
                angleOfSwipe = Mathf.Acos(angleOfSwipe) * Mathf.Rad2Deg;

                if (angleOfSwipe < angleRange)
                {
                    OnSwipe("up", new Vector3(90, 0, 0), new Vector3(0, 0, 0));
                }
                else if ((180.0f - angleOfSwipe) < angleRange)
                {

                    OnSwipe("down", new Vector3(-90, 0, 0), new Vector3(0, 0, 180)); 
                }
            }
        }
    }
}
