/*
 * Sways the object with Perlin noise. Its local X and Y drift from their starting values, and its
 * X rotation wanders near 60 degrees. Start overwrites any heightScale and xScale set in the
 * inspector.
 */
using UnityEngine;

public class DrunkEffect : MonoBehaviour {

	public float heightScale;
    public float xScale;
	
	private float Xpos;
	private float Ypos;

	// Use this for initialization
	void Start () 
	{
		heightScale = 5f;
		xScale = .6f;
		Xpos = transform.localPosition.x;
		Ypos = transform.localPosition.y;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Perlin noise returns roughly 0 to 1, so the offsets stay within about heightScale units
		// on the positive side of the start. The added time offsets sample separate parts of the
		// noise, so each axis moves on its own.
		float x = heightScale * Mathf.PerlinNoise (Time.time*xScale,0) + Xpos;
        float y = heightScale * Mathf.PerlinNoise (0,(Time.time+105.6f)*xScale) + Ypos;
    
		Vector3 pos = transform.localPosition;
        pos.y = y;
        pos.x = x;
        transform.localPosition = pos; 
		
		float xRot = heightScale * Mathf.PerlinNoise (0,(Time.time+55.6f)*xScale) + 60;

		Quaternion desiredRotation = Quaternion.Euler(xRot, 0, 0);

		// Slerp eases the rotation toward the noisy target instead of snapping to it.
		transform.rotation = Quaternion.Slerp(transform.rotation, desiredRotation, Time.deltaTime * 2);
		
	}
}
