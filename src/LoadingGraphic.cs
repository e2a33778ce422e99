/*
 * Draws the loading texture at 256 by 64 pixels, 10 pixels from the bottom-left corner.
 */
using UnityEngine;

public class LoadingGraphic : MonoBehaviour {
	
	public Texture2D loadingTexture;

	void OnGUI () 
	{
		GUI.DrawTexture(new Rect(10,Screen.height - 10 - 64, 256, 64), loadingTexture);
	}
}
