/*
 * Loading screen. It looks up the starting level's scene in save data, resets the per-run session
 * stats and saves them, and shows a random tooltip. It then loads the scene in the background
 * while the bar fills from load progress. Activation is held back until Invoke fires ActivateScene
 * after minLoadingScreenTime, so the screen shows for at least that long.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class LoadLevel : MonoBehaviour {
    public UISprite loadingBarSprite;
    public UILabel loadingText;
    public UILabel tooltipText;
    public AnimationCurve loadingTextCurve;
    public float minLoadingScreenTime = 3.0f;
    public string [] tooltips;
    private string levelToLoad = "CourtyardRedux";

    float timer = 0.0f;
    private AsyncOperation levelLoader;
	// Use this for initialization
	void Start () {
	    
        levelToLoad = SaveDataManager.saveData.levels.Find(levelStat => levelStat.name == SaveDataManager.saveData.settings.startingLevel).sceneName;
        resetTemporaryStats();
        tooltipText.text = tooltips[Random.Range(0, tooltips.Length)];
        

        // Invoke runs on scaled time, so a time scale of zero carried over would hold
        // ActivateScene back indefinitely.
        Time.timeScale = 1.0f;
        StartCoroutine("BeginLoad");
	}
	
	// Update is called once per frame
	void Update () {
        
        // When the curve returns values in 0..1, alpha stays in 0.4..1.0; for example, 0.5 gives
        // 0.7.
        loadingText.alpha = (loadingTextCurve.Evaluate(timer) * 0.60f)+0.4f;
        timer+= Time.deltaTime;
	}

    IEnumerator BeginLoad()
    {
        Invoke("ActivateScene", minLoadingScreenTime);
        levelLoader = Application.LoadLevelAsync(levelToLoad);
        levelLoader.allowSceneActivation = false;

        // While activation is held back the progress stops at 0.9.
        while (levelLoader.progress < 0.9f)
        {
            loadingBarSprite.fillAmount = levelLoader.progress;
            yield return 0;
        }
        loadingBarSprite.fillAmount = 1.0f;

    }


    void resetTemporaryStats()
    {
        SaveDataManager.saveData.session.multiplier = 1;
        SaveDataManager.saveData.session.currentWave = 1;
        SaveDataManager.saveData.session.totalKills = 0;
        SaveDataManager.saveData.session.gold = 0;
        SaveDataManager.saveData.session.coolant = 0;
        SaveDataManager.saveData.session.lives = 2;
        SaveDataManager.SaveData();

    }

    void ActivateScene()
    {
        levelLoader.allowSceneActivation = true;
    }
}
