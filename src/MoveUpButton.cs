/*
 * On-screen jump button. Each frame it checks the first one or two touches, shifted to
 * centre-origin coordinates. If one of them has not ended or been canceled and lies within 64
 * units of the button's local position on both axes, it sets the player's TouchController.Jump to
 * true and returns at once. Otherwise, including with no touches or with three or more, it reaches
 * the end and clears Jump. So Jump stays true only while a finger holds the button.
 */
using UnityEngine;

public class MoveUpButton : MonoBehaviour {

    private float BX;
    private float BY;
    private float TX;
    private float TY;

    private float DTouchX;
    private float DTouchY;

    private TouchController touch;

    // Use this for initialization
    void Start()
    {
        touch = GameObject.Find("Player").GetComponent<TouchController>();
        touch.Jump = false;

        BX = transform.localPosition.x;
        BY = transform.localPosition.y;

        // Moves the touch origin from the lower-left corner to the screen centre, so with 1280x720
        // a touch at (640, 360) maps to (0, 0).
        DTouchX = -Display.main.renderingWidth / 2;
        DTouchY = -Display.main.renderingHeight / 2;
    }

    // Update is called once per frame
    void Update()
    {
        switch (Input.touchCount)
        {
            case 0:
                break;
            case 1:
                TX = Input.GetTouch(0).position.x + DTouchX;
                TY = Input.GetTouch(0).position.y + DTouchY;
                // This is a 128 by 128 square, larger than the 100 by 100 squares of the side
                // buttons.
                if ((Mathf.Abs(TX - BX) <= 64) && (Mathf.Abs(TY - BY) <= 64))
                {
                    if ((Input.GetTouch(0).phase != TouchPhase.Ended) &&
                        (Input.GetTouch(0).phase != TouchPhase.Canceled))
                    {
                        touch.Jump = true;
                        return;
                    }
                }
                break;
            case 2:
                TX = Input.GetTouch(0).position.x + DTouchX;
                TY = Input.GetTouch(0).position.y + DTouchY;
                if ((Mathf.Abs(TX - BX) <= 64) && (Mathf.Abs(TY - BY) <= 64))
                {
                    if ((Input.GetTouch(0).phase != TouchPhase.Ended) &&
                        (Input.GetTouch(0).phase != TouchPhase.Canceled))
                    {
                        touch.Jump = true;
                        return;
                    }
                }

                TX = Input.GetTouch(1).position.x + DTouchX;
                TY = Input.GetTouch(1).position.y + DTouchY;
                if ((Mathf.Abs(TX - BX) <= 64) && (Mathf.Abs(TY - BY) <= 64))
                {
                    if ((Input.GetTouch(1).phase != TouchPhase.Ended) &&
                        (Input.GetTouch(1).phase != TouchPhase.Canceled))
                    {
                        touch.Jump = true;
                        return;
                    }
                }
                break;
        }
        // Reached only when no touch is pressing the button, so a released button clears the jump
        // in the same frame.
        touch.Jump = false;
    }
}
