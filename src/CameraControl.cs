/*
 * Eases the camera toward the player's position plus offset each frame, polling
 * Globals.dickBox.player until a player exists.
 */
using UnityEngine;
 
public class CameraControl : MonoBehaviour
{
    public Transform target; 
    public Vector3 offset;                
    public float camSpeed = 10.0f;
    
    void Start ()
    {
        UpdatePlayerReference();
    }
    
    void Update () 
    { 
        if(target == null)
        {
            UpdatePlayerReference();
        }
        else
        {
            // A lerp factor of deltaTime*camSpeed closes about a sixth of the remaining gap per
            // frame at 60 fps.
            transform.position = Vector3.Lerp(transform.position, target.position + offset, Time.deltaTime * camSpeed);
        }
    }
	
    public void UpdatePlayerReference()
    {
        if(Globals.dickBox.player != null)
        {
            target = Globals.dickBox.player.transform;
        }
    }
}
