/*
 * Replaces the enemy with variable smaller ones spread evenly on a circle of radius enemySize
 * around its position, at the same height.
 */
using UnityEngine;

public class SplittingAI : EnemyAI
{
	public GameObject smallEnemy = null;
	private Vector3 curPos = Vector3.zero;
	private Vector3 newPos = Vector3.zero;
	
	public int enemySize = 0;
	
	public int variable = 0;
	
	private float theta = 0.0f;
	private float angle = 0.0f;


	// Use this for initialization
	void Start ()
	{
		enemySize = 8;
	}

	private void Die()
	{
		Disappear();
		Split();
	}

	private void Disappear()
	{
		Object.Destroy(this.gameObject);
	}
	
	private void Split()
	{	
		curPos = this.gameObject.transform.position;
		
		// For example, variable 4 gives theta π/2, and angles start at theta rather than 0, so
		// enemySize 8 yields offsets (0,8), (−8,0), (0,−8), (8,0).
		theta = (float)(6.2831853 / variable);
		angle = theta;
		
		for (int i = 0; i < variable; i++)
		{
			float x = enemySize * Mathf.Cos(angle) + curPos.x;
			float z = enemySize * Mathf.Sin(angle) + curPos.z;
			Debug.Log(angle);
			angle += theta;
			
			newPos = new Vector3(x, curPos.y, z);
			GameObject.Instantiate(smallEnemy, newPos, Quaternion.AngleAxis(-90, Vector3.right)); 	
		}
	}

}
