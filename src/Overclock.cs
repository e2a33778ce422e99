using UnityEngine;

public class Overclock : MonoBehaviour
{
	// Overclock types each have different levels (1-5)
	protected Player player;
	public int level;
	public bool isEnabled;

	// Use this for initialization
	protected virtual void Start ()
	{
		Invoke ("Initialize", 0.1f);
	}
	
	
	public void Initialize()
	{
		isEnabled = false;

		level = Globals.dickBox.player.GetComponent<Player>().stats.overclockRank;
		player = this.gameObject.GetComponent<Player>();
	}
	
	public virtual void Activate()
	{}
}
