/*
 * Cycles the character-select screen between four character menus from the Up/Down arrow keys or a
 * horizontal touch swipe. Update follows one finger at a time through SwipeID and StartPos and,
 * once it has moved far enough, calls switchCharacter, which swaps the active menu and writes the
 * choice back to the shared MenuLocation component.
 */
using UnityEngine;

public class SwipeScript : MonoBehaviour {
	
	/// <summary>
	/// -1 means no finger is tracked.
	/// </summary>
	int SwipeID = -1;
	Vector2 StartPos;
	/// <summary>
	/// Screen-pixel distance a tracked touch must exceed to count as a swipe.
	/// </summary>
	float minMovement = 20.0f;
	public GameObject menuCamera;
	public GameObject dozerMenu;
	public GameObject ultraCircuitMenu;
	public GameObject tripleAMenu;
	public GameObject boltsMenu;
	MenuLocation menuLocation;
	
	void Start () {
		menuLocation = menuCamera.GetComponent<MenuLocation>();
	}
	
	void Update () {
		//keyboard test
		if(Input.GetKeyDown(KeyCode.UpArrow)) {
			switchCharacter(menuLocation.selectedCharacter, "left");
		}
		
		if(Input.GetKeyDown(KeyCode.DownArrow)) {
			switchCharacter(menuLocation.selectedCharacter, "right");
		}
		
		// Touch handling (beware)
		foreach(Touch touch in Input.touches) {
			// Calculate the screen position of the touch
			Vector2 touchPos = touch.position;
			
			//begin potential swipe
			if(touch.phase == TouchPhase.Began && SwipeID == -1) {
				// A touch starts tracking only when none is tracked; other fingers are ignored
				// meanwhile.
				SwipeID = touch.fingerId;
				StartPos = touchPos;
			}
			
			//evaluate user input and fire events
			else if(touch.fingerId == SwipeID) {
				Vector2 SwipeVector = touchPos - StartPos;
				
				// Movement to left or right
				if(touch.phase == TouchPhase.Moved && SwipeVector.magnitude > minMovement) {
					
					// Resetting at once means one drag fires at most one switch, even as it keeps
					// moving.
					SwipeID = -1;
					
					//Left/Right movement?  if more horizontal than vertical, then left/right
					if (Mathf.Abs(SwipeVector.x) > Mathf.Abs(SwipeVector.y)) {
						
						if(SwipeVector.x > 0) {
							
							switchCharacter(menuLocation.selectedCharacter, "right");
							
						} else {
							
							switchCharacter(menuLocation.selectedCharacter, "left");
						}
					}
				}
				// In case of cancellation of swipe reset.
				else if(touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended) {
					SwipeID = -1;
				}
			}
		}
	}
	
	/// <summary>
	/// Hides the current menu, shows its neighbour and records it; left steps dozer, ultraCircuit,
	/// tripleA, bolts, dozer, and right goes the reverse way.
	/// </summary>
	void switchCharacter(MenuLocation.characterType currentCharacter, string direction) {
		switch (currentCharacter) {
		case MenuLocation.characterType.dozer:
			
			dozerMenu.SetActive(false);
			
			switch (direction) {
			case "left":
				ultraCircuitMenu.SetActive(true);
				menuLocation.selectedCharacter = MenuLocation.characterType.ultraCircuit;
				break;
			case "right":
				boltsMenu.SetActive(true);
				menuLocation.selectedCharacter = MenuLocation.characterType.bolts;
				break;
			}
			
			break;
		case MenuLocation.characterType.ultraCircuit:
			ultraCircuitMenu.SetActive(false);
			
			switch (direction){
			case "left":
				tripleAMenu.SetActive(true);
				menuLocation.selectedCharacter = MenuLocation.characterType.tripleA;
				break;
			case "right":
				dozerMenu.SetActive(true);
				menuLocation.selectedCharacter = MenuLocation.characterType.dozer;
				break;
			}
			break;
		case MenuLocation.characterType.tripleA:
			
			tripleAMenu.SetActive(false);
			
			switch (direction){
			case "left":
				boltsMenu.SetActive(true);
				menuLocation.selectedCharacter = MenuLocation.characterType.bolts;
				break;
			case "right":
				ultraCircuitMenu.SetActive(true);
				menuLocation.selectedCharacter = MenuLocation.characterType.ultraCircuit;
				break;
			}
			
			break;
		case MenuLocation.characterType.bolts:
			
			boltsMenu.SetActive(false);
			
			switch (direction){
			case "left":
				dozerMenu.SetActive(true);
				menuLocation.selectedCharacter = MenuLocation.characterType.dozer;
				break;
			case "right":
				tripleAMenu.SetActive(true);
				menuLocation.selectedCharacter = MenuLocation.characterType.tripleA;
				break;
			}
			
			break;
		}	
	}
}
