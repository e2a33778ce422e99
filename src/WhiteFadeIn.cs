/*
 * Fades this object's material from clear to opaque white once FadeIn is called. The timer only
 * grows, so the fade never reverses or restarts.
 */
using UnityEngine;

public class WhiteFadeIn : MonoBehaviour {

	//color stuffs
	private float timer;
	private Color clearColor;
	private Color whiteColor;
	
	//fading in switch
	public bool fadingIn;
	//and its speed
	private float fadeSpeed = 1f;
	// Use this for initialization
	void Start () {
		clearColor = new Color(1.0f, 1.0f, 1.0f, 0.0f);
		whiteColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
	}
	
	// Update is called once per frame
	void Update () {
		//automagically fades in if the 
		//explodingwhitething has triggered the event
		if(fadingIn) {
			// Rises by fadeSpeed per second and is clamped at 1, so at speed 1 the overlay is half
			// white after 0.5 seconds.
			timer = Mathf.Clamp(timer + Time.deltaTime*fadeSpeed, 0.0f, 1.0f);
			renderer.material.color = Color.Lerp(clearColor, whiteColor, timer);
		}
	}
	public void FadeIn() {
		fadingIn = true;
	}
}
