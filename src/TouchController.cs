/*
 * Holds the player's per-frame input as a Move direction and a Jump flag, which
 * PlayerRunnerController reads and the on-screen buttons can also set. Each physics step clears
 * both when no touch is active. In swipe mode (stored Control not 1) the first touch's movement
 * since the last frame then sets them; in button mode the buttons do.
 */
using UnityEngine;

public class TouchController : MonoBehaviour {

    private bool useButtons;

    public enum MoveType 
    {
        MOVE_LEFT = 0,
        DONT_MOVE = 1,
        MOVE_RIGHT = 2
    }

    public MoveType Move = MoveType.DONT_MOVE;
    public bool Jump;

	// Use this for initialization
	void Start () {
        Move = MoveType.DONT_MOVE;
        Jump = false;

        if (PlayerPrefs.GetInt("Control") == 1)
            useButtons = true;
        else
            useButtons = false;
    }
	

    void FixedUpdate()
    {
        UpdateForTouchPlatform();
    }

    void UpdateForMousePlatform()
    {
        if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
        {
            Move = MoveType.MOVE_LEFT;
        }
        else if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
        {
            Move = MoveType.MOVE_RIGHT;
        }
        else
        {
            Move = MoveType.DONT_MOVE;
        }

        if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow))
        {
            Jump = true;
        }
        else
        {
            Jump = false;
        }
    }

    /// <summary>
    /// True only while the first touch is still down, that is, began, moved or stationary.
    /// </summary>
    private bool IsTouch()
    {
        if (Input.touchCount == 0)
            return false;

        if (Input.GetTouch(0).phase == TouchPhase.Began
              || Input.GetTouch(0).phase == TouchPhase.Moved
              || Input.GetTouch(0).phase == TouchPhase.Stationary)
            return true;

        return false;
    }

    void UpdateForTouchPlatform()
    {
        // This clearing happens in both modes, so button input lasts only while a finger is down.
        if (!IsTouch())
        {
            Move = MoveType.DONT_MOVE;
            Jump = false;
        }

        if (useButtons || Input.touchCount == 0)
            return;
        // A horizontal drag of 3 pixels or more in a frame picks a side. Smaller movement leaves
        // Move unchanged, so a finger held still keeps its last direction.
        if (Input.GetTouch(0).deltaPosition.x <= -3)
        {
            Move = MoveType.MOVE_LEFT;
        }

        if (Input.GetTouch(0).deltaPosition.x >= 3)
        {
            Move = MoveType.MOVE_RIGHT;
        }

        // An upward drag of 7 pixels or more in one frame jumps, and any other frame clears Jump.
        if (Input.GetTouch(0).deltaPosition.y >= 7)
        {
            Jump = true;
        }
        else
        {
            Jump = false;
        }
    }
}
