/*
 * Sets the textures of the upgrade cubes from the attack and health levels saved in PlayerPrefs.
 * Update polls the levels every frame and gives one cube per band its texture; clicking a cube
 * named Hacks, Armory or ToBattle textures the first three attack cubes. Textures are only ever
 * assigned and never cleared, so a cube keeps the texture it was last given.
 */
using UnityEngine;

public class CubeAsButtonScript : MonoBehaviour
{

	public Texture tex1;
	public Texture tex2;
	public Texture tex3;
	public Texture tex4;
	public Texture tex5;
	
	public GameObject lvlA1;
	public GameObject lvlA2;
	public GameObject lvlA3;
	public GameObject lvlA4;
	public GameObject lvlA5;

	public GameObject lvlD1;
	public GameObject lvlD2;
	public GameObject lvlD3;
	public GameObject lvlD4;
	public GameObject lvlD5;
	
	public GameObject lvlO1;                                
	public GameObject lvlO2;
	public GameObject lvlO3;
	public GameObject lvlO4;
	public GameObject lvlO5;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The bounds are exclusive, so a TripleAAttack of 7 textures lvlA2 with tex2. A missing
		// key reads as 0 and matches no band.
		if (PlayerPrefs.GetInt("TripleAAttack") > 0 && PlayerPrefs.GetInt("TripleAAttack") < 5)
		{
			lvlA1.renderer.material.mainTexture = tex1;
		}
		if (PlayerPrefs.GetInt("TripleAAttack") > 5 && PlayerPrefs.GetInt("TripleAAttack") < 10)
		{
			lvlA2.renderer.material.mainTexture = tex2;
		}
		if (PlayerPrefs.GetInt("TripleAAttack") > 10 && PlayerPrefs.GetInt("TripleAAttack") < 15)
		{
			lvlA3.renderer.material.mainTexture = tex3;
		}
		if (PlayerPrefs.GetInt("TripleAAttack") > 15 && PlayerPrefs.GetInt("TripleAAttack") < 20)
		{
			lvlA4.renderer.material.mainTexture = tex4;
		}
		if (PlayerPrefs.GetInt("TripleAAttack") > 20 && PlayerPrefs.GetInt("TripleAAttack") < 25)
		{
			lvlA5.renderer.material.mainTexture = tex5;
		}
		
		// Health uses bands one unit wide, so a TripleAHealth of 3 textures lvlD3 with tex3.
		if (PlayerPrefs.GetInt("TripleAHealth") > 0 && PlayerPrefs.GetInt("TripleAHealth") <= 1)
		{
			lvlD1.renderer.material.mainTexture = tex1;
		}
		if (PlayerPrefs.GetInt("TripleAHealth") > 1 && PlayerPrefs.GetInt("TripleAHealth") <= 2)
		{
			lvlD2.renderer.material.mainTexture = tex2;
		}
		if (PlayerPrefs.GetInt("TripleAHealth") > 2 && PlayerPrefs.GetInt("TripleAHealth") <= 3)
		{
			lvlD3.renderer.material.mainTexture = tex3;
		}
		if (PlayerPrefs.GetInt("TripleAHealth") > 3 && PlayerPrefs.GetInt("TripleAHealth") <= 4)
		{
			lvlD4.renderer.material.mainTexture = tex4;
		}
		if (PlayerPrefs.GetInt("TripleAHealth") > 4 && PlayerPrefs.GetInt("TripleAHealth") <= 5)
		{
			lvlD5.renderer.material.mainTexture = tex5;
		}
	
	}
	
	void OnMouseUp()
	{
		// The GameObject's name decides which attack cube changes.
		if(gameObject.name == "Hacks")
		{
		lvlA1.renderer.material.mainTexture = tex1;
		}
		if(gameObject.name == "Armory")
		{
		lvlA2.renderer.material.mainTexture = tex2;
		}
		if(gameObject.name == "ToBattle")
		{
		lvlA3.renderer.material.mainTexture = tex3;
		}
	}
}
