/*
 * Draws the "x" beside the multiplier number each frame, using the same rules as HUDMultiplier:
 * hidden at 1 or below, textColor at exactly 10, white otherwise.
 */
using UnityEngine;

public class HUDMultiplierX : MonoBehaviour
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
        // Uses the same threshold as the number label, so the "x" and the number appear and
        // disappear together.
        if (Globals.dickBox.currentMultiplier > 1)
        {
            if (Globals.dickBox.currentMultiplier == 10)
            {
                textLabel.color = textColor;
            }
            else
            {
                textLabel.color = Color.white;
            }
            textLabel.text = "x";
        }
        else
        {
            textLabel.text = string.Empty;
        }
    }
}
