/*
 * Draws an arc of points in the horizontal plane around the player object from Globals and moves
 * it with the player each frame, shifted by offset. ApplyCircle sets the arc's start and end
 * angles in degrees. In the "FallsRedux" level it negates both angles, which mirrors the arc.
 */
using UnityEngine;

public class CircleRenderer : MonoBehaviour {

	public int numSegments;
	public float circleRadius;
	public LineRenderer lineRenderer;
	
	public GameObject target;
	public Vector3 offset;

	private float startAngle;
	private float endAngle;
	
	float displayedStartAngle;
	float displayedEndAngle;

	// Use this for initialization
	void Start () 
	{
		target = Globals.dickBox.player;
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.position = target.transform.position + offset;

		for (int i = 0; i < numSegments; i++)
		{
			// Each point's angle comes from Map.map over the index range 0 to numSegments - 1.
			// With a single segment, that range has zero width.
			float currentAngle = Map.map(i, 0, numSegments - 1, displayedStartAngle, displayedEndAngle);
			// Angles are in degrees and converted to radians. Cosine sets the X offset and sine
			// sets the Z offset, so the arc stays level at the object's height.
			Vector3 segmentPos = transform.position + new Vector3(Mathf.Cos(currentAngle * Mathf.Deg2Rad) * circleRadius, 0, Mathf.Sin(currentAngle * Mathf.Deg2Rad) * circleRadius);
			lineRenderer.SetPosition(i, segmentPos);
		}
	}

	public void ApplyCircle(float startAngle_, float endAngle_)
	{
		startAngle = startAngle_;
		endAngle = endAngle_;
		
		if(Application.loadedLevelName == "FallsRedux")
		{
			displayedStartAngle = -startAngle;
			displayedEndAngle = -endAngle;
		}
		else
		{
			displayedStartAngle = startAngle;
			displayedEndAngle = endAngle;
		}
	}
}
