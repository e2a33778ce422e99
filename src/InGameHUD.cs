using UnityEngine;

public class InGameHUD : MonoBehaviour 
{
	public UISprite healthBar;
	public UILabel goldLabel;
	public UILabel WaveBonus;
	
	public GameObject tutorial;
	
	// Reference values, in case current and max goes gosh awry
	private float playerCurrentHealth;
	private float playerMaxHealth;
	
	// Health calculation
	private float actualHealth;
	private float displayedHealth;
	public float healthLerpSpeed = 10f;

    // Use this for initialization
    void Start()
    {
        playerCurrentHealth = 1f;
        playerMaxHealth = 1f;
        actualHealth = 1f;
        displayedHealth = 1f;

        UpdateGold(0);
		
		if(SaveDataManager.saveData.settings.firstTimeControls){
			tutorial.SetActive(true);
			SaveDataManager.saveData.settings.firstTimeControls = false;
		}
    }
    
    // Update is called once per frame
    void Update()
    {
        actualHealth = playerCurrentHealth / playerMaxHealth;
        if (displayedHealth != actualHealth)
        {
            displayedHealth = Mathf.Lerp(displayedHealth, actualHealth, Time.deltaTime * healthLerpSpeed);
        }
        UpdateHealth(displayedHealth);
    }

    public void UpdateGold(int gold)
    {
        goldLabel.text = gold.ToString("D7") + "G";
    }
	
	public void SyncHealth(float current, float max)
	{
		playerCurrentHealth = current;
		playerMaxHealth = max;
	}

    // In this case, healthPercentage MUST be bound from 0 to 1
    void UpdateHealth(float healthPercentage)
    {
        healthBar.fillAmount = healthPercentage;
    }
	
	public void HelpButtonClicked(){
		tutorial.SetActive(true);
	}
}
