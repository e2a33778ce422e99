/*
 * Writes the target's starting position into this object's text, then pins the target's local
 * position to a fixed vector every frame.
 */
using UnityEngine;

public class positiontest : MonoBehaviour {
    public GameObject go;
    public Vector3 dozer_pos;
	// Use this for initialization
	void Awake () {
        gameObject.guiText.text = go.transform.position.ToString();
	}

    void Start () {
         dozer_pos = new Vector3(-7100f,314f,-3972f);
    }
	// Update is called once per frame
	void Update () {
        go.transform.localPosition = dozer_pos;
	}
}
