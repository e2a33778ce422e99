/*
 * Each time the object is enabled, grows a capsule collider forward along local Z from height 1.
 * The centre moves at 4.5 units per second and the height grows at 8 units per second.
 */
using UnityEngine;

public class ProjectileHellHound : MonoBehaviour
{
    public GameObject screamParticlesPrefab;
    public float maxHeight;
    public GameObject jawGO;

    private bool keepGrowing = true;
    private CapsuleCollider collider;

	// Use this for initialization
	void Start () {
        keepGrowing = true;
        collider = GetComponent<CapsuleCollider>();
	}
	
	// Update is called once per frame
	void Update () {
        // Growth restarts whenever the height is at or below maxHeight, so it stops only after a
        // step takes the height strictly past it. With maxHeight 5, growing from 1 takes about
        // half a second.
        if (collider.height <= maxHeight)
        {
            keepGrowing = true;
        }

        if (keepGrowing)
        {
            collider.center += new Vector3(0, 0, Time.deltaTime * 4.5f);
            collider.height += Time.deltaTime * 8.0f;
            if (collider.height >= maxHeight)
            {
                keepGrowing = false;
            }
        }
	}

    void OnEnable()
    {
        collider = GetComponent<CapsuleCollider>();
        collider.height = 1.0f;
        collider.center = Vector3.zero;
        keepGrowing = true;
    }

    public void SetJaw(GameObject jaw)
    {
        jawGO = jaw;
    }
}
