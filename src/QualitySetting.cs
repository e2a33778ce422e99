/*
 * Highlights the label at the saved quality index and darkens the rest. OpenPopup remembers a
 * chosen level and shows a confirmation popup. ChangeQuality saves that level, applies it and then
 * quits the application.
 */
using UnityEngine;

public class QualitySetting : MonoBehaviour {
    public int high = 2;
    public int medium = 1;
    public int low = 0;
    public GameObject popupMenu;

    public UILabel[] textObjects;
    int currentQuality;

    void Start(){

        // Defaults to 2 when nothing is saved, so with three labels the third one is lit.
        int savedQuality = PlayerPrefs.GetInt("Quality", 2);
        for (int i = 0; i<textObjects.Length; i++ )
        {
            if (savedQuality == i)
            {
                textObjects[i].color = new Color32(250, 250, 250, 255);
                
            }else
            {
                textObjects[i].color = new Color32(10, 10, 10, 255);
            }
        }
    }

    public void OpenPopup(int qualitySetting){
        popupMenu.SetActive(true);
        currentQuality = qualitySetting;
    }

    public void ClosePopup(){
        popupMenu.SetActive(false);
    }

    public void ChangeQuality(){

        PlayerPrefs.SetInt("Quality", currentQuality);
        QualitySettings.SetQualityLevel(currentQuality, true);
        Application.Quit();
    }
}
