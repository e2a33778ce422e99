/*
 * Shows the global multiplier each frame: blank at 1 or below, white numbers from 2 upward, and
 * the inspector-set textColor at exactly 10. Pressing M raises the multiplier by one.
 */
using UnityEngine;

public class HUDMultiplier : MonoBehaviour
{
    public Color textColor;
    private UILabel textLabel;

    // Use this for initialization
    private void Start()
    {
        textLabel = gameObject.GetComponent<UILabel>();
    }

    // Update is called once per frame
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.M))
        {
            Globals.dickBox.currentMultiplier++;
        }

        // Values of 1 or below leave the label empty instead of showing a number.
        if (Globals.dickBox.currentMultiplier > 1)
        {
            // Only exactly 10 gets the highlight colour; 11 or more would show in white.
            if (Globals.dickBox.currentMultiplier == 10)
            {
                textLabel.color = textColor;
                textLabel.text = "10";
            }
            else
            {
                textLabel.color = Color.white;
                textLabel.text = Globals.dickBox.currentMultiplier.ToString();
            }
        }
        else
        {
            // The colour is left as it was, but nothing is shown.
            textLabel.text = string.Empty;
        }
    }
}
