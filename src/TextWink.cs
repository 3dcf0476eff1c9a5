using UnityEngine;
using UnityEngine.UI;

public class TextWink : MonoBehaviour 
{
    Text word;
    public float speed;
    int toggle;
	// Use this for initialization
	void Start () 
    {
        word = this.gameObject.GetComponent<Text>();
        toggle = -1;
    }
	
	// Update is called once per frame
	void Update () 
    {
        Vector4 fixColor = word.color;
        // Alpha changes by speed per frame, not per second, so the blink rate follows frame rate.
        fixColor.w += toggle*speed;

        // Direction flips at either bound.
        if (fixColor.w <= 0 || fixColor.w >= 1)
            toggle *= -1;

        word.color = fixColor;
    }
}
