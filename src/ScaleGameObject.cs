/*
 * Pulses the scale between its starting value and starting value minus scaleVector. The factor 0.5
 * × (1 + sin(time × speed)) swings between 0 and 1.
 */
using UnityEngine;

public class ScaleGameObject : MonoBehaviour 
{
    public Vector3 scaleVector;
    public float speed;

    private Vector3 firstScale;
    void Start()
    {
        firstScale = transform.localScale;
    }

    void Update()
    {
        transform.localScale = firstScale - 0.5f * scaleVector * (1 + Mathf.Sin(Time.time * speed));
    }
}
