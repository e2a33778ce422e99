/*
 * Turns arrow keys and horizontal touch swipes into Cycle calls on associatedMenu. It tracks one
 * finger at a time through swipeID, where -1 means no swipe is in progress.
 */
using UnityEngine;

public class KSSwipe : MonoBehaviour {

	public KSMenu associatedMenu;
	
	private delegate void Cycle(SwipeDirection direction);
	
	private Vector2 startPos;
	private int swipeID = -1;
	private float minMovement = 20f;
	private Cycle cycle;
	
	void OnEnable() {
		// cycle is bound on enable, so a new associatedMenu takes effect only after re-enabling.
		cycle = associatedMenu.Cycle;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.LeftArrow))
			cycle(SwipeDirection.Left);
		if(Input.GetKeyDown(KeyCode.RightArrow))
			cycle(SwipeDirection.Right);
		foreach (Touch touch in Input.touches)
		{
			Vector2 currentPos = touch.position;
			if(touch.phase == TouchPhase.Began && swipeID == -1)
			{
				swipeID = touch.fingerId;
				startPos = currentPos;
			}
			else if(touch.fingerId == swipeID)
			{
				Vector2 movement = currentPos - startPos;
				// Fires once the finger is over 20 pixels from its start, ending tracking either
				// way. A move of (30, 10) is mostly horizontal and rightward, so it gives Left;
				// (10, 25) is vertical and fires nothing.
				if(touch.phase == TouchPhase.Moved && movement.magnitude > minMovement)
				{
					swipeID = -1;
					if(Mathf.Abs(movement.x) > Mathf.Abs(movement.y))
					{
						if(movement.x > 0)
							cycle(SwipeDirection.Left);
						else
							cycle(SwipeDirection.Right);
					}
				}
				else if (touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended)
				{
					swipeID = -1;
				}
			}
		}
	}
}
