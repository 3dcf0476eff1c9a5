/*
 * Spins the object every frame by direction × speed degrees per second, scaled by frame time.
 */
using UnityEngine;

public class RotateGameObject : MonoBehaviour 
{
    public Vector3 direction;
    public float speed;
    void Start()
    {
    }

    void Update()
    {
        transform.Rotate(direction * speed * Time.deltaTime);
    }
}
