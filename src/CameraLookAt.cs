/*
 * Makes this object ease toward the object named Player, minus a fixed offset, with height pinned
 * to tagetY. It stops following while no such object exists.
 */
using UnityEngine;

public class CameraLookAt : MonoBehaviour 
{
    private GameObject player;
	public float delX;
	public float delY;
	public float delZ;
    public float tagetY = 0.84f;
	private bool isActive = false;
	public float speed = 5f;
	
	void Start () 
	{
		
	}

	void Update()
	{
		if(!isActive && GameObject.Find("Player"))
		{
			player = GameObject.Find("Player").gameObject;
			isActive = true;
		}
		
		if(isActive && !GameObject.Find("Player"))
		{
			isActive = false;
		}
		
		if(isActive)
		{
			Vector3 targetPos = player.transform.position - new Vector3(delX,delY,delZ);
			targetPos.y = tagetY;
			// Using t = deltaTime × speed closes a fixed fraction of the gap each frame. For
			// example, 0.02 s × 5 = 0.1, so the object covers 10% of the remaining distance per
			// frame.
			transform.position = Vector3.Lerp(transform.position,targetPos, Time.deltaTime * speed);
		}
    }
	
}
