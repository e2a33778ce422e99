/*
 * QuestionClicked activates the assigned tutorial object; nothing here deactivates it.
 */
using UnityEngine;

public class HelpButton : MonoBehaviour
{

    public GameObject tutorial;

    public void QuestionClicked ()
    {
        tutorial.SetActive(true);
    }
}
