/*
 * Sets the gates Animator's OpenGate trigger, or starts the fade object's WhiteFadeIn, logging
 * each call first.
 */
using UnityEngine;

public class TriggerGates : MonoBehaviour {

    public GameObject gatesObject;
    public GameObject fadeObject;

    public void OpenGates()
    {
        print("OPEN THE GATES");
        gatesObject.GetComponent<Animator>().SetTrigger("OpenGate");
    }

    public void TriggerFadeIn()
    {
        print("Fade IN");
        fadeObject.GetComponent<WhiteFadeIn>().FadeIn();
    }
}
