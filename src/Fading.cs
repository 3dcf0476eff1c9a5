using UnityEngine;
using System.Collections;

/// <summary>
/// Draws a full-screen texture whose alpha moves by fadeDir times fadeSpeed per second.
/// </summary>
public class Fading : MonoBehaviour 
{
    public Texture2D fadeOutTexture;
    public float fadeSpeed = 2f;		//speed of fading
	/// <summary>
	/// Lower GUI depth draws on top, so -1000 keeps the overlay above other OnGUI layers.
	/// </summary>
	int drawDepth = -1000;
    private float alpha = 1f;       //opacity 1.0 equal img transparency 0%
	private int fadeDir = -1;		//direction -1 => fade in, 1 => fade out
	private bool isActive = true;
	
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.A))
		{
		}
	}
	
	void OnGUI () 
	{
	
		if(isActive)
	    {   
    	    alpha += fadeDir * fadeSpeed * Time.deltaTime;
    	    // The clamp holds alpha in 0..1 when fading past either end.
    	    alpha = Mathf.Clamp01(alpha);
    	    
    	    GUI.color = new Color(GUI.color.r,GUI.color.g, GUI.color.b , alpha);
			GUI.depth = drawDepth;
    	    GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), fadeOutTexture);
    	}
		
		// Drawing stops only at full transparency; a fade out stays drawn at alpha 1.
		if(alpha == 0)
		{
			isActive = false;
		}
    }

    //use for initial (begin scene)
    public void BeginFadeInScene()
	{
		isActive = true;
        StartCoroutine("FadeInScene");
    }

    //use for initial fade iN
    IEnumerator FadeInScene()
    {
        isActive = true;
        fadeSpeed = 2f;
		fadeDir = 1;
		
        yield return new WaitForSeconds(0.25f);
		fadeSpeed = 2f;
		fadeDir = -1;
    }
	
    // Use this for airl, Fade change scene.
    public float BeginFade (int direction)
    {
		isActive = true;
		fadeDir = direction;
		return 0.8f;
    }
	
	/// <summary>
	/// Every loaded level starts by fading the overlay out.
	/// </summary>
	void OnLevelWasLoaded()
	{
		BeginFade(-1);
	}
}
