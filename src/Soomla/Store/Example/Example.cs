/*
 * Opens the Soomla store example window when the scene starts.
 */
using UnityEngine;

namespace Soomla.Store.Example {
	public class Example : MonoBehaviour {

		void Start () {
			ExampleWindow.OpenWindow();
		}
	}
}
