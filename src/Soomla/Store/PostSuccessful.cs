/*
 * Exposes a scene label statically so changeText can show the share reward message; Start must run
 * before changeText is called.
 */
using UnityEngine;

namespace Soomla.Store {
public class PostSuccessful : MonoBehaviour {

	public UILabel postSuccessful;
	public static UILabel successfulText;
	public void Start() {
		successfulText = postSuccessful;
	}
	public static void changeText() {
		successfulText.text = "Here's 5000G! Share Again Tomorrow For More!";
	}
}
}
