using UnityEngine;
using UnityEngine.UI;

public class SliderScript : MonoBehaviour {
    public Slider slider;
    float level;
    // Use this for initialization
    void Start () {
        // level holds the last seen value, so the log fires only when the slider moves.
        slider.value = 0.5f;
        level = slider.value;
    }
	
	// Update is called once per frame
	void Update () {
		if(slider.value!=level)
        {
            level = slider.value;
            Debug.Log("lever" + slider.value);
        }
    }
}
