/*
 * While the left arrow is active, both arrow sprites share one alpha that rises and falls with a
 * sine of game time.
 */
using UnityEngine;

public class AlphaPulse : MonoBehaviour {
	
	public UISprite leftArrow, rightArrow;

	void Update ()
	{
		if(leftArrow.gameObject.activeInHierarchy)
		{			
			Color newAlpha = leftArrow.color;
			// Map.map gets the sine's -1..1 range and the .2 to .75 alpha range; Time.time*3 gives
			// a cycle of about 2.1 s.
			newAlpha.a = Map.map(Mathf.Sin(Time.time*3), -1, 1, .2f, .75f);
			leftArrow.color = newAlpha;
			rightArrow.color = newAlpha;
		}	
	}
	
}
