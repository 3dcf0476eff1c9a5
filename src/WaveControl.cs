/*
 * Bobs the object along direction from its start position. The offset amplitude × (1 + sin(time ×
 * speed)) ranges from 0 to 2 × amplitude, so it never moves behind the start.
 */
using UnityEngine;

public class WaveControl : MonoBehaviour 
{
    public Vector3 direction;
    public float speed;
    public float amplitude;

    private Vector3 firstPos;
    void Start()
    {
        firstPos = transform.localPosition;
    }

    void Update()
    {
        Move();
    }

    void Move()
    {
        transform.localPosition = firstPos + amplitude * (1 + Mathf.Sin(Time.time * speed)) * direction;
    }
}
