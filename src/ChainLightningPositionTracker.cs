/*
 * Draws one chain-lightning arc between objects A and B, 1.5 units above each, jittering both ends
 * every frame and flickering the renderer on a random cycle. The static instanceCount tracks live
 * arcs across all instances. When the last arc is destroyed, the mage's circuit effect and
 * invincibility are switched off, and every destroyed arc resets the player's overclock. SetPoints
 * must be called right after instantiation, before the first Update, because Update reads the
 * cached transforms.
 */
using UnityEngine;
using System.Collections;

public class ChainLightningPositionTracker : MonoBehaviour {

	private LineRenderer line_renderer;
	private TimedDestructor timer;
	public GameObject A;
	public GameObject B;
	private float yOffset = 1.5f;
	private Transform aTransform, bTransform;
	public float posRandomRangeStart = -0.5f;
	public float posRandomRangeEnd = 0.5f;

	public static int instanceCount;
	private LineRenderer lineRenderer;

	void Awake(){
		line_renderer = this.gameObject.GetComponent<LineRenderer>();
		timer = this.gameObject.GetComponent<TimedDestructor>();
		lineRenderer = GetComponent<LineRenderer>();
		StartCoroutine(EnableDisable());
		instanceCount++;
	}

	void OnDestroy(){
		instanceCount--;

		if (instanceCount == 0)
		{
			Globals.dickBox.player.GetComponent<OvelclockMage>().ControUltraCircuitFX(false);
		}
		Globals.dickBox.player.GetComponent<Player>().ResetOverclock();
	}
	
	void Update(){
		if ((null == A) || (null == B)){
			Destroy (this.gameObject);
			return;
		}
 
		float randomA = Random.Range(posRandomRangeStart,posRandomRangeEnd);
		float randomB = Random.Range(posRandomRangeStart,posRandomRangeEnd);
		float randomC = Random.Range(posRandomRangeStart,posRandomRangeEnd);

		line_renderer.SetPosition(0, new Vector3(aTransform.position.x+randomA, aTransform.position.y+yOffset+randomB, aTransform.position.z+randomC));
		// The same three random offsets are reused on different axes at each end, so each end
		// shakes by up to half a unit per axis.
		line_renderer.SetPosition(1, new Vector3(bTransform.position.x+randomC, bTransform.position.y+yOffset+randomA, bTransform.position.z+randomB));
	}
	
	public void SetPoints(GameObject a, GameObject b){
		A = a;
		B = b;
		if ((null == A) || (null == B)){
			Destroy (this.gameObject);
			return;
		}
		aTransform = A.transform;
		bTransform = B.transform;
	}
	
	public void SetTimer(float t){
		timer.timer = t;
	}

	/// <summary>
	/// One on-off-on-off cycle lasts between 0.25 and 0.37 seconds.
	/// </summary>
	private IEnumerator EnableDisable()
	{
		while (true)
		{
			lineRenderer.enabled = true;
			yield return new WaitForSeconds(Random.Range(0.02f, 0.06f));
			lineRenderer.enabled = false;
			yield return new WaitForSeconds(Random.Range(0.06f, 0.08f));
			lineRenderer.enabled = true;
			yield return new WaitForSeconds(Random.Range(0.07f, 0.1f));
			lineRenderer.enabled = false;
			yield return new WaitForSeconds(Random.Range(0.1f, 0.13f));
		}
	}
}
