/*
 * Shows a wave title that slides in, holds, then slides out and destroys itself. Start writes the
 * wave number into titleText, shifts the object 18 units left and 1 unit in z, then sets the
 * target offset to 0. Update eases x toward the original position plus xPosition. FlyOff, called
 * after 2 s, moves the target 18 units right, and the object is destroyed after 4 s.
 */
using UnityEngine;

public class WaveTitle : MonoBehaviour {
    public string titleText;
    private TextMesh textMesh;

    private float origXPosition;
	// -18 to 18
	private float xPosition = -18f;

    void FlyOff()
    {
        xPosition = 18f;
    }

    void Start()
    {
        origXPosition = transform.position.x;
        textMesh = GetComponent<TextMesh>();

        int levelEnvNum;
        switch (SaveDataManager.saveData.settings.startingLevel)
        {
            case Levels.Courtyard:
                levelEnvNum = 0;
                break;
            case Levels.Mountain:
                levelEnvNum = 1;
                break;
            case Levels.Falls:
                levelEnvNum = 2;
                break;
            default:
                levelEnvNum = 0;
                Debug.LogWarning("Additional level information required!");
                break;

        }

		// new formula works for all environments.
		int remainingWaves = (Globals.dickBox.waveController.GetComponent<WaveController>().currentWaveSet-1) * 10 + levelEnvNum*10 + Globals.dickBox.waveController.GetComponent<WaveController>().currentWave+1;
			
        // Example: currentWaveSet 1, Mountain (1) and currentWave 2 give 0 + 10 + 3 = 13, which
        // replaces each "#" in titleText.
        textMesh.text = titleText.Replace("#", remainingWaves.ToString());

		// offset it to give flyOn appearance
		transform.position = new Vector3(transform.position.x + xPosition,transform.position.y,transform.position.z + 1f);

		xPosition = 0;
		Invoke("FlyOff", 2f);
		Destroy(gameObject, 4);
    }

	void Update () 
	{
		// Each frame the object covers Time.deltaTime × 10 of the remaining gap, about a sixth at
		// 60 fps. The z offset from Start is kept.
		transform.position = Vector3.Lerp(transform.position, new Vector3(origXPosition+xPosition, transform.position.y, transform.position.z), Time.deltaTime*10);
	}
}
