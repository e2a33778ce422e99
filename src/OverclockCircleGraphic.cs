/*
 * Draws a four-corner ground quad under the player whose alpha cutoff falls as overclock charge
 * rises. Each frame it drops every corner onto layer 14 by raycast, moves to the parent object and
 * eases the displayed charge toward the value given to SetOverclockAmt. Setup runs 0.1 s after
 * Start, and Update does nothing until it has run.
 */
using UnityEngine;

public class OverclockCircleGraphic : MonoBehaviour {

	Vector3[] verts ;
	public GameObject parentObject ;
	float displayedOverclockCharge ;
	float overclockCharge ;
	public float circleRadius = 2f ;
	private float overclockMaxAmt = 20f ;
	bool initialized ; 

	// Use this for initialization
	void Start () {
		verts = new Vector3[4] ;
		verts[0] = new Vector3( -circleRadius, 0, -circleRadius ) ;
		verts[1] = new Vector3( circleRadius, 0, circleRadius ) ;
		verts[2] = new Vector3( circleRadius, 0, -circleRadius ) ;
		verts[3] = new Vector3( -circleRadius, 0, circleRadius ) ;

		Invoke("Initialize", 0.1f) ;
	}

	void Initialize() {
		
		initialized = true ;
		
		// initialize parent
		if (parentObject == null) {
			parentObject = Globals.dickBox.player ;
			if(parentObject.GetComponent<Player>().thisPlayerType == Characters.TripleA){
				// For the TripleA character the whole circle is switched off.
				gameObject.SetActive(false);	
			}
		}
	}

	// Update is called once per frame
	void Update () {
		if(!initialized){return;}

		for(int i = 0; i < 4; i++){
			RaycastHit hit  ;
			int layerMask = 1 << 14 ;
			// The ray starts 2 units above the corner at half radius in local space and reaches 10
			// units down; on a miss the corner keeps its last height.
			if( Physics.Raycast(transform.TransformPoint(new Vector3(verts[i].x/2f, 2, verts[i].z/2f)), Vector3.down, out hit, 10f, layerMask) ){
				verts[i].y = transform.InverseTransformPoint(hit.point).y + 0.5f ;
			}
		}
		GetComponent<MeshFilter>().mesh.vertices = verts ;

		if(parentObject == null){parentObject = Globals.dickBox.player;}
		transform.position = parentObject.transform.position ;
		if(displayedOverclockCharge != overclockCharge ){
			// Lerp by Time.deltaTime closes only a fraction of the gap each frame, so the shown
			// value trails the real charge.
			displayedOverclockCharge = Mathf.Lerp( displayedOverclockCharge, overclockCharge, Time.deltaTime) ;
		}
		// Charge from 0 to the max is mapped onto a cutoff from 0.9 down to 0.01, so a full charge
		// gives the lowest cutoff.
		renderer.material.SetFloat("_Cutoff", Map.map(displayedOverclockCharge, 0, overclockMaxAmt, 0.9f, 0.01f)) ;

	}

	public void SetOverclockAmt(int ocAmt, int ocMaxAmt){
		overclockCharge = ocAmt ;
		overclockMaxAmt = ocMaxAmt ;
	}
	
	
}
