/*
 * Draws a straight line from this object to a target with a LineRenderer and animates it by
 * scrolling the material's texture horizontally. Start sets the two endpoints once, so later
 * movement of either end is not followed. Update steps the texture offset by offset every delay
 * seconds. SetPoints builds a zig-zag path instead: it adds one vertex per randomised step until a
 * point lies within minDistToTarget of the target.
 */
using UnityEngine;

//This script spawns random side points between two objects
//creating zig zag lines

public class Lightning : MonoBehaviour
{
	public GameObject target;				//Target object

	public float offset = 0.25f;			//Texture scroll step
	public float delay = 0.025f;			//Scroll delay
	public float minDistToTarget = 0.5f;	//Distance to target which is considered to be reached
	public float arcLength = 2f;			//Length of one zig zag piece
	public float arcVariation = 2f;			//Scalar of ars length variation (curviness of the line)
	public float inaccuracy = 1f;			//Direction randomization
	
	private float next;						//Delay counter
	private float _offsetX, _offsetY;

	private Transform myTransform;			//Object Transform
	private LineRenderer lineRenderer;		//Object Line Renderer
	
	public Material[] lightningMaterials;

    void Start()
    {
        myTransform = transform;		//We need position of the object and also it's better to have a reference to transform for performance reason
        lineRenderer = GetComponent<LineRenderer>();//We render it using line renderer

        SetStaticPoints();
    }

    void Update()
    {
        ScrollTexture();
    }

    void SetStaticPoints()
    {
        lineRenderer.SetVertexCount(2);		//We create two endpoints
        lineRenderer.SetPosition(0, myTransform.position);		
        lineRenderer.SetPosition(1, target.transform.position);
    }

    private void ScrollTexture()
    {
        // Steps are time-based: there is at most one step per frame, and with delay 0.025 about
        // forty steps a second when frames come faster than that.
        if (Time.time > next)
        {
            next = Time.time + delay;

            _offsetX += offset;
            GetComponent<LineRenderer>().material.mainTextureOffset = new Vector2(_offsetX, _offsetY);
        }
    }

    private void CreateLightning(Vector3 startPos, Vector3 endPos)
    {
    }

	void SetPoints()
	{
		Vector3 pos0 = myTransform.position;	//Start from validator object position
		int perCount = 1;						//Vertex Counter

	    lineRenderer.SetPosition(0, myTransform.position);
	    Vector3 end = target.transform.position;
	    // Squared lengths are compared to skip a square root; with minDistToTarget 0.5, the loop
	    // ends once a point is within 0.5 units of the target.
	    while ((pos0 - end).sqrMagnitude > minDistToTarget * minDistToTarget) //Loop until we set enough points
	    {
	        lineRenderer.SetVertexCount(perCount + 1); //Increment points count
	        Vector3 posChange = end - pos0;
	        posChange.Normalize();
	        posChange = Randomize(posChange, inaccuracy);
	        posChange *= Random.Range(arcLength*arcVariation, arcLength);
	        posChange += pos0;
	        lineRenderer.SetPosition(perCount, posChange); //Set the point position
	        pos0 = posChange;
	        perCount++;
	    }

	    Debug.Log("Number of points = " + perCount); //We're done here, lol
	}

    Vector3 Randomize(Vector3 v3, float inaccuracy)	//Randomizing direction of next arc
    {
        // Adds up to ±inaccuracy on each axis before renormalising, so a larger inaccuracy bends
        // the step further from the straight direction.
        v3 += new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-1f, 1f)) * inaccuracy;
        v3.Normalize();

        return v3;
    }
}
