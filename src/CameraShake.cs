/*
 * Shakes the object's local position with Perlin noise at a strength that fades back toward zero.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour
{
	float shakePower;
	float shakeSpeed = 12f;
	float shakeDecay = 4f;
	
	Perlin perlin;

	// Use this for initialization
	void Start ()
	{
		// Disables portrait auto-rotation.
		Screen.autorotateToPortrait = false;
		Screen.autorotateToPortraitUpsideDown = false;
		perlin = new Perlin();
	}
	
	public void ShakeCamera(float power)
	{
		// Replaces the current strength instead of adding to it.
		shakePower = power;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// With t = deltaTime*4 at 60 fps, t is about 0.067, so the power loses about 6.7% each
		// frame.
		shakePower = Mathf.Lerp(shakePower, 0, Time.deltaTime * shakeDecay);
		// Sampling the noise at an offset of 100 keeps the x and y motion from matching. Local
		// position is overwritten every frame and settles at the origin.
		transform.localPosition = new Vector3(perlin.Noise(Time.time * shakeSpeed), perlin.Noise((Time.time * shakeSpeed) + 100), 0) * shakePower;
	}
}
