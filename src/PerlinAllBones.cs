/*
 * Plays a death effect once Die is called. Each frame, every descendant is shaken by noise, ass1
 * and ass2 swell and the parent rises. Four seconds after Die, Explode spawns explosion effects at
 * ass1 and ass2 and schedules the whole hierarchy for removal.
 */
using System.Collections.Generic;
using UnityEngine;

public class PerlinAllBones : MonoBehaviour
{
    private Perlin perlin;

    private float perlinSpeed = 20f;
    private float perlinSize = 0.1f;

    List<GameObject> childsOfGameobject = new List<GameObject>();

    private bool exploded = false;

    public GameObject ass1;
    public GameObject ass2;
    public GameObject explosionPrefab;

    public bool dead = false;

    private List<GameObject> GetAllChilds(GameObject transformForSearch)
    {
        List<GameObject> list = new List<GameObject>();

        // Recursion adds deeper descendants before their parent, collecting the whole hierarchy
        // into childsOfGameobject.
        foreach (Transform trans in transformForSearch.transform)
        {
            //Child function calling itslef to go deep.
            GetAllChilds(trans.gameObject);

            //Adding child to list
            childsOfGameobject.Add(trans.gameObject);
        }

        return list;
    }

    void Explode() {
        GameObject go = Instantiate(explosionPrefab, ass1.transform.position, Quaternion.identity) as GameObject;
        Destroy(go, 3f);
        GameObject go2 = Instantiate(explosionPrefab, ass2.transform.position, Quaternion.identity) as GameObject;
        Destroy(go2, 3f);
        exploded = true;
        // Explode runs 4 s after Die, and the explosions and root are destroyed 3 s later, so the
        // object lasts 7 s past Die.
        Destroy(transform.root.gameObject, 3f);
    }
    void Start()
    {
        perlin = new Perlin();

        GetAllChilds(gameObject);
    }

    public void Die() {
        Invoke("Explode", 4f);
        dead = true;
    }
    // Update is called once per frame
    void Update()
    {
        if(dead == true) {
            for (int i = 0; i < childsOfGameobject.Count; i++)
            {
                // Each child's index offsets its noise samples. The result is added every frame
                // rather than set, so children drift from their rest positions.
                childsOfGameobject[i].transform.position += new Vector3(perlin.Noise(Time.time * perlinSpeed + i * 100), perlin.Noise(Time.time * perlinSpeed + i * 400), perlin.Noise(Time.time * perlinSpeed + i * 800)) * perlinSize;
            }

            // Both grow by 0.5 per axis per second while the parent rises 0.5 units per second;
            // transform.parent must exist once dead.
            ass1.transform.localScale += Vector3.one * Time.deltaTime / 2f;
            ass2.transform.localScale += Vector3.one * Time.deltaTime / 2f;

            transform.parent.position += Vector3.up * Time.deltaTime / 2f;

            if(exploded) {
                // After Explode, the parent's scale moves toward zero by up to 10 × deltaTime in
                // vector length per frame. A unit scale, about 1.73 long, vanishes in about 0.17
                // s.
                transform.parent.localScale = Vector3.MoveTowards(transform.parent.localScale, Vector3.zero, Time.deltaTime * 10);
            }
        }
    }
}
