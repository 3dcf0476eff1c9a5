/*
 * Scrolls the renderer's main texture by setting its offset to elapsed time × speed on each axis.
 * For example, after 2 s at 0.9 the offset is 1.8 on both axes.
 */
using UnityEngine;

public class TextureMove : MonoBehaviour {
	public float scollSpeedX = 0.9f;
	public float scollSpeedY = 0.9f;
	
	void Start () {
	
	}

	void FixedUpdate () {
		float x = Time.time * scollSpeedX;
		float y = Time.time * scollSpeedY;

		this.gameObject.GetComponent<Renderer>().material.mainTextureOffset = new Vector2 (x, y);
	}
}
