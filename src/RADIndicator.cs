/*
 * Places an arrow at the screen edge that points toward a target which is off screen or behind the
 * camera, and hides the arrow while the target is visible. Each frame it projects the target to
 * screen space and moves the origin to the screen centre. It rotates by the direction angle plus
 * angleOffset, then slides the point along that direction until it meets the screen bounds, scaled
 * by the two multipliers. The indicator destroys itself once its target is gone.
 */
using UnityEngine;

public class RADIndicator : MonoBehaviour {

    public GameObject goTarget;

    public bool updatePos = true;

    public float angleOffset = -90.0f;

    public float xScreenBoundsMultiplier = 1.0f;
    public float yScreenBoundsMultiplier = 1.0f;

    public GameObject centerObj;

    private UISprite myUISprite;
    private GUITexture myGUITexture;

	// Use this for initialization
	void Start () {
        myUISprite = GetComponent<UISprite>();
        myGUITexture = GetComponent<GUITexture>();
        
        transform.localScale = Vector3.one;
	}
	
	// Update is called once per frame
	void Update () {
        if (null == goTarget)
        {
            Destroy(gameObject);

            return;
        }

        if (updatePos)
        {
            PositionIndicator();
        }
	}

    void PositionIndicator()
    {
        if (null == goTarget)
        {
            Destroy(gameObject);

            return;
        }

        Vector3 scrnPos = Camera.main.WorldToScreenPoint(goTarget.transform.position);

        // The bounds are strict: a point exactly on an edge, or at z 0, counts as off screen.
        if (scrnPos.z > 0 &&
            scrnPos.x > 0 && scrnPos.x < Screen.width &&
            scrnPos.y > 0 && scrnPos.y < Screen.height)
        {
            if (null != myUISprite)
            {
                myUISprite.enabled = false;
            }

            if (null != myGUITexture)
            {
                myGUITexture.enabled = false;
            }

            return;
        }
        else
        {
            if (null != myUISprite)
            {
                myUISprite.enabled = true;
            }

            if (null != myGUITexture)
            {
                myGUITexture.enabled = true;
            }
        }

        if (scrnPos.z < 0)
        {
            // Behind the camera the projection comes out mirrored: mirror x and y back through
            // the screen centre, and make z positive.
            scrnPos = new Vector3(Screen.width - scrnPos.x, Screen.height - scrnPos.y, -scrnPos.z);
        }

       Vector3 v3Center = new Vector3(Screen.width, Screen.height, 0.0f) / 2.0f;

       if (null != centerObj)
       {
           centerObj.transform.localPosition = v3Center;
       }


        // Make scrnPos (0,0) the center of the screen so that atan2 returns
        // the correct angle when the object is lower than the center of the
        // screen.
        scrnPos -= v3Center;

        // angleOffset is in degrees, but Atan2 returns Radians, so convert.
        float angle = Mathf.Atan2(scrnPos.y, scrnPos.x);
        angle += angleOffset * Mathf.Deg2Rad;

        // Calc slope of line from center of screen to object or screen offset
        // Slope = y2 - y1 / x2 - x1
        // x1, y1 = 0, 0 --> center of screen
        float slope = scrnPos.y / scrnPos.x;

        // And make a vector equal to the bounds of the screen minus a little
        //  bit to put the indicator in view.
        // CLAMP to the screen bounds.
        Vector3 v3ScreenBounds = new Vector3(v3Center.x * xScreenBoundsMultiplier, v3Center.y * yScreenBoundsMultiplier, 0.0f);
       
        // A zero x gives an infinite slope, and dividing by it yields 0, so a target straight
        // above or below clamps to x 0.
        if (scrnPos.y > v3ScreenBounds.y)
        {
            scrnPos = new Vector3(v3ScreenBounds.y / slope, v3ScreenBounds.y, 0.0f);
        }
        else if (scrnPos.y < -v3ScreenBounds.y)
        {
            scrnPos = new Vector3(-v3ScreenBounds.y / slope, -v3ScreenBounds.y, 0.0f);
        }

       if (scrnPos.x > v3ScreenBounds.x)
        {
            scrnPos = new Vector3(v3ScreenBounds.x, v3ScreenBounds.x * slope, 0.0f);
        }
        else if (scrnPos.x < -v3ScreenBounds.x)
        {
            scrnPos = new Vector3(-v3ScreenBounds.x, -v3ScreenBounds.x * slope, 0.0f);
        }

        // Then set screen pos.  GUITest drawn relative to center of
        //  screen so need to convert from screen coords.
        transform.localPosition = scrnPos;
        transform.localRotation = Quaternion.Euler(0.0f, 0.0f, angle * Mathf.Rad2Deg);
    }
}
