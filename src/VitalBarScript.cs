/*
 * Looks up the UISlider on this object at Awake and sets its value to 0.65 at Start; nothing here
 * updates it afterwards.
 */
using UnityEngine;

public class VitalBarScript : MonoBehaviour
{
    private UISlider _slider;

    void Awake()
    {
        _slider = GetComponent<UISlider>();
        if (_slider == null)
        {
            Debug.LogError("Couldnot find the slider component");
            return;
        }
    }

    void Start()
    {
        UpdateDisplay(0.65f);
    }

    void UpdateDisplay(float x)
    {
        _slider.value = x;
    }
}
