/*
 * Burns the object it is parented under and spreads copies of itself to nearby enemies and the
 * player. Start schedules its end unless endless, a one-point damage tick every two seconds, and a
 * one-second wait before spreading. After that wait, each frame tests every enemy in the wave list
 * plus the player. A copy is made only within 1.5 units of a target that has no child named
 * "Fire"; it is parented to that target and lives two seconds less than its source. Touching a
 * Water trigger destroys the fire.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Fire : MonoBehaviour {
    public bool canSpread;
    public bool endless;
    public GameObject steamPrefab;
    public float fireLength;

    void Start()
    {
        if (!endless)
        {
            // A copy made from a fire shorter than two seconds arrives with a negative length;
            // zero destroys it at once.
            if (fireLength < 0)
            {
                fireLength = 0;
            }
            Destroy(gameObject, fireLength);
            StartCoroutine(DisableParticles(fireLength - .5f));
        }
        
        StartCoroutine(Burn(2f));

        canSpread = false;
        StartCoroutine(EnableSpreading(1f));
    }

    public IEnumerator EnableSpreading(float delay)
    {
        yield return new WaitForSeconds(delay);
        canSpread = true;
    }

    public IEnumerator DisableParticles(float delay)
    {
        yield return new WaitForSeconds(delay);
        GetComponent<ParticleSystem>().enableEmission = false;
    }

    public IEnumerator Burn(float delay)
    {
        yield return new WaitForSeconds(delay);
        // SendMessageUpwards also reaches every ancestor, so each one with a TakeDamage receiver
        // gets the point.
        SendMessageUpwards("TakeDamage", 1f, SendMessageOptions.DontRequireReceiver);
        StartCoroutine(Burn(2f));
    }

    public void CheckFireSpread(GameObject target)
    {
        //instantiate new fire if close to target
        if (Vector3.Magnitude((target.transform.position) - transform.position) < 1.5 && !target.transform.FindChild("Fire"))
        {
            GameObject fire = Instantiate(gameObject, target.transform.position, transform.rotation) as GameObject;
            fire.transform.parent = target.transform;
            fire.name = "Fire";
            fire.GetComponent<Fire>().endless = false;
            fire.GetComponent<Fire>().fireLength = fireLength - 2f;
        }
    }

    void Update()
    {
        if (!canSpread) { return; }
        List<GameObject> enemyList = Globals.dickBox.waveController.GetComponent<WaveController>().enemyList;
        foreach (var enemy in enemyList)
        {
            Debug.Log(enemy.name);
            CheckFireSpread(enemy.gameObject);
        }
        //check to see if it is close enought to player
        CheckFireSpread(Globals.dickBox.player);
    }

    void OnTriggerEnter(Collider c)
    {
        if (c.CompareTag("Water"))
        {
            Destroy(gameObject);
        }
    }

    public void Die()
    {
        Destroy(gameObject);
    }
}
