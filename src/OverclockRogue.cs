/*
 * Rogue overclock: activation grants three seconds of invincibility and resets the charge. After
 * 1.5 s it picks up to NumTargets() of the nearest eligible enemies and spawns a MindControlChip
 * on each, with the current level and timer. An enemy is eligible within 15 units, with a size
 * allowed by the level and an angle to the look direction within aiming_tolerance. isEnabled
 * clears after 2 s.
 */
using UnityEngine;
using System.Collections.Generic;

public class OverclockRogue : Overclock {

	public MindControlChip controlChip ;

	public int[] numTargets ;
	public float[] timerLengths ;
	private float aiming_tolerance = 360.0f ;
	private float range = 15.0f ;

	int NumTargets(){
		return numTargets[level] ;
	}

	float TimerLength(){
		return timerLengths[level] ;
	}

	protected List<Enemy.EnemySize> ViableSizes(){
		List<Enemy.EnemySize> answer = new List<Enemy.EnemySize>() ;
		// SMALL is always allowed, MEDIUM from level 4 and LARGE only at level 5.
		answer.Add( Enemy.EnemySize.SMALL ) ;
		if(level >= 4){
			answer.Add( Enemy.EnemySize.MEDIUM ) ;
		}
		if (level == 5){
			answer.Add( Enemy.EnemySize.LARGE ) ;
		}
		return answer ;
	}

	protected override void Start(){
		base.Start() ;

		Initialize() ;
	}

	public override void Activate () {

		isEnabled = true ;
		StartCoroutine( GetComponent<Health>().CoBeInvincible(3f) ) ;

		Invoke("mindControl",1.5f) ;
		Invoke("Deactivate", 2f) ;

		GetComponent<Player>().overclockCharge = 0 ;
		GetComponent<Player>().ResetOverclock() ;
	}

	void Deactivate(){
		isEnabled = false ;
	}

	void mindControl(){
		GameObject[] EnemyTargets = ConeIntersection(NumTargets()) ;
		for(int i = 0; i < EnemyTargets.Length; i++){
			// Slots past the number of viable targets stay null and are skipped here.
			if(EnemyTargets[i] != null){
				MindControlChip MCC = Instantiate(controlChip, transform.position, Quaternion.identity) as MindControlChip ;
				MCC.SetTarget( EnemyTargets[i] ) ;
				MCC.SetLevel( level ) ;
				MCC.SetTimer( TimerLength() ) ;
			}
		}
	}

	GameObject[] ConeIntersection(int N) {
		List<GameObject> AllEnemies = Globals.dickBox.waveController.GetComponent<WaveController>().enemyList ;	 
		// The result array is never longer than the enemy list, and NumTargets() below 0 gives an
		// empty array.
		int numToGet = Mathf.Clamp( N, 0, AllEnemies.Count); 
		GameObject[] answer = new GameObject[numToGet] ;
		List<GameObject> viableTargets = new List<GameObject>() ;

		Vector3 lookDir = player.GetLookDirection() ;	

		foreach( GameObject E in AllEnemies ){
			Vector3 targetDir = E.transform.position - gameObject.transform.position ;

			// Acos gives 0 to 180 degrees, so with the tolerance of 360 the angle test always
			// passes.
			float angle = Mathf.Acos( Vector3.Dot( targetDir.normalized, lookDir ) ) * Mathf.Rad2Deg ;
			
			if( Mathf.Abs(angle) <= aiming_tolerance && targetDir.magnitude <= range && ViableSizes().Contains( E.GetComponent<Enemy>().size ) ){
				viableTargets.Add( E ) ;
			}
		}

		// if no viable targets, return array without targets
		if(viableTargets.Count == 0){
			return answer ;
		}

		// sort targets by closest to player
		viableTargets = DistanceSort(viableTargets) ;
		print( numToGet ) ;
		for( int i = 0; i < numToGet; i++){
			if(i < answer.Length && i < viableTargets.Count){
				answer[i] = viableTargets[i] ;
			}
		}
			
		return answer ;
	}

	List<GameObject> DistanceSort(List<GameObject> list){
		if(list.Count <= 1){
			return list ;
		}
		else{
			// Quicksort by distance to the player with the middle element as pivot; the pivot is
			// removed from the list passed in. Example: distances 5, 2, 8 pick 2 as pivot, giving
			// nothing before it and [5, 8] after, so the result is 2, 5, 8.
			GameObject pivot = list[list.Count/2] ;
			float pivotDistance = (pivot.transform.position - gameObject.transform.position).magnitude ;
			list.Remove(pivot) ; 
			List<GameObject> midList = new List<GameObject>() ;
			List<GameObject> tailList = new List<GameObject>() ;

			// move items onto smaller sorted lists
			foreach(GameObject g in list){
				if( (g.transform.position - gameObject.transform.position).magnitude <= pivotDistance ){
					midList.Add(g) ;
				}
				else{
					tailList.Add(g) ;
				}
			}

			midList = DistanceSort(midList) ;
			tailList = DistanceSort(tailList) ;

			midList.Add(pivot) ;

			midList.AddRange(tailList) ;

			return midList ;
		}
	}

	/// <summary>
	/// Every array is indexed by level, so each level reached must have an entry in each.
	/// </summary>
	public int LevelUp(){
		level++ ;
		return level ;
	}


}
