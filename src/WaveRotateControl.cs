/*
 * Rocks the local rotation around its starting angles by amplitude × sin(offset + time × speed)
 * along direction. Offset shifts the phase in radians.
 */
using UnityEngine;

public class WaveRotateControl : MonoBehaviour 
{
    public float amplitude;
    public float speed;
    public float offset;

    public Vector3 direction;
    Vector3 firstEulerAngles;
    void Start()
    {
        firstEulerAngles = transform.localEulerAngles;
    }
    
    void Update()
    {
        transform.localEulerAngles = firstEulerAngles + amplitude * Mathf.Sin(offset + Time.time * speed) * direction;
    }
}
