/*
 * Applies a random texture from images to the material at start. Random.Range excludes its upper
 * bound, so every index is possible.
 */
using UnityEngine;

public class RandomizeImage : MonoBehaviour {
	
	public Texture2D[] images;
	
	// Use this for initialization
	void Start () 
	{
		renderer.material.mainTexture = images[Random.Range(0, images.Length)];
	}
}
