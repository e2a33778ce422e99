/*
 * Unlocks level buttons by the saved wave set: Citadel is always open, Mountain needs a set above
 * 1 and Falls a set above 2. Locked buttons swap the sprite suffix after the last "_" for
 * "Locked", and open ones other than Citadel switch to "UnSelected".
 */
using UnityEngine;

public class LevelSelectButton : MonoBehaviour {

	public Levels level;
	public ConfirmMenu confirmMenu;
	private bool selectable;
	// Use this for initialization
	void Start () {
		// The default is 0 here, so with no saved key only Citadel is open.
		int currentSet = PlayerPrefs.GetInt("currentWaveSet", 0);
		
		if (level == Levels.Citadel){
			selectable = true;
			
		}
		else if (level == Levels.Mountain && currentSet > 1){
			selectable = true;
			
		}
		else if (level == Levels.Falls && currentSet > 2){
			selectable = true;
		}
		else{
			selectable = false;
		}

		if (!selectable){
			string textToModify = GetComponent<UISprite>().spriteName;
			// Keeps everything up to and including the last "_", e.g. "Falls_Idle" becomes
			// "Falls_"; with no "_" the whole name is replaced.
			textToModify = textToModify.Substring(0, textToModify.LastIndexOf( "_" )+1);
			GetComponent<UISprite>().spriteName = textToModify+"Locked";
		}
		else{
			if (level != Levels.Citadel){
				string textToModify = GetComponent<UISprite>().spriteName;
				textToModify = textToModify.Substring(0, textToModify.LastIndexOf( "_" )+1);
				GetComponent<UISprite>().spriteName = textToModify+"UnSelected";
			}
		}
	}
	
		void OnClick () {
			if (selectable){
				confirmMenu.selectLevel(level, GetComponent<UISprite>());
			}
		}
}
