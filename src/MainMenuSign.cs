/*
 * Fires the "tapped" animation trigger when a click or tap ray hits any collider on layer 20
 * within 100 units of the camera.
 */
using UnityEngine;

public class MainMenuSign : MonoBehaviour {
	public Camera mainCamera;

	void Update () {


		if(Input.GetMouseButtonDown(0)){
			print("Clicked");
			
			RaycastHit clickRay;
			int layerMask = 1 << 20;
			if (Physics.Raycast(mainCamera.ScreenPointToRay(Input.mousePosition), out clickRay,100f, layerMask))
			{
				print ("trying to call anim");
				GetComponent<Animator>().SetTrigger("tapped");
				
			}
		}
	}
}
