/*
 * Keeps the global AudioListener volume, the saved soundEnabled setting and this sprite's icon in
 * step. A click flips the saved flag and applies it.
 */
using UnityEngine;

public class AudioPause : MonoBehaviour {

    // Use this for initialization
    void Start () {
        // Applies the saved setting at scene start, so the volume is right before any click.
        AudioListener.volume = SaveDataManager.saveData.settings.soundEnabled ? 1f : 0f;
    }
	
	void OnClick () {
        ToggleAudio();
	}

    void ToggleAudio() {
        // The flag is flipped first, because both the volume and the icon are derived from it.
        SaveDataManager.saveData.settings.soundEnabled = !SaveDataManager.saveData.settings.soundEnabled;
        AudioListener.volume = SaveDataManager.saveData.settings.soundEnabled ? 1f : 0f;
        SetAudioIcon();
    }

    void SetAudioIcon() {
        if(SaveDataManager.saveData.settings.soundEnabled) {
            gameObject.GetComponent<UISprite>().spriteName = "Audio_Active";
        } else {
            gameObject.GetComponent<UISprite>().spriteName = "Audio_InActive";
        }
    }

    /// <summary>
    /// Refreshes the icon whenever the menu reappears, since the setting may have changed while it
    /// was hidden.
    /// </summary>
    void OnEnable() {
        SetAudioIcon();
    }
}
