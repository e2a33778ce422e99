/*
 * Moves the enemy to a randomly chosen object tagged Spots, first after 5 s and then after a
 * random 5 to 14 s.
 */
using UnityEngine;

public class TeleportAI : EnemyAI
{
	public GameObject[] spots = null;
	public Vector3[] myPos = null;
	
	private Transform spotTransform;
	
	public int spotsLen = 0;
	
	private int spotNum = 0;
	private int count = 0;
	
	private double timer = 0;
	private int gap = 0;
	
	void Start ()
	{
		spots = GameObject.FindGameObjectsWithTag("Spots");
		myPos = new Vector3[Mathf.Max(spots.Length, 4)];
		count = 0;
		gap = 5;
	}

	// Update is called once per frame
	void Update ()
	{
		for(int i = 0; i < spots.Length; i++)
		{
			spotTransform = spots[i].transform;
			// Positions are copied again every frame, so spots that move are followed.
			myPos[i] = spotTransform.position;
		}
		timer += Time.deltaTime;
		if(timer > gap)
		{
			Teleport();
			timer = 0;
			gap = Random.Range(5, 15);
			Debug.Log(gap);
		}
	}
	
	private void Teleport()
	{
		spotsLen = spots.Length - 1;
		// The int overload excludes the upper bound, so any index from 0 to spots.Length − 1 can
		// be picked.
		spotNum = Random.Range(0, spotsLen + 1);
		
		this.transform.position = myPos[spotNum];
		
		count++;
	}
}
