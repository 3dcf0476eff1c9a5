/*
 * Moves the object back and forth between its start position and start plus offsetPostion, pausing
 * between trips. While idle, nowTime counts down; at zero the target flips and the object eases
 * toward it. On arrival the countdown resets to delayTime.
 */
using UnityEngine;

public class WaveDelayControl : MonoBehaviour 
{
    public float speed;
    public float delayTime;
	/// <summary>
	/// The inspector value sets the wait before the first move. The first expiry flips isToTarget
	/// to true, so the first trip goes to the offset position.
	/// </summary>
	public float nowTime;
    public Vector3 offsetPostion;
    private Vector3 firstPosition;
    private bool isActiveMove = false;
    private bool isToTarget = false;

    void Start()
    {
        firstPosition = transform.localPosition;
    }

    void Update()
    {
        Move();
    }

    void Move()
    {
        if (!isActiveMove)
        {
            nowTime -= Time.deltaTime;

            if (nowTime <= 0)
            {
                isActiveMove = true;
                isToTarget = !isToTarget;
            }
        }
        else
        {
            Vector3 targetPosition = Vector3.zero;

            if (isToTarget)
            {
                targetPosition = firstPosition + offsetPostion;
            }
            else
            {
                targetPosition = firstPosition;
            }

            float distance = Vector3.Distance(transform.localPosition , targetPosition);

            // Lerp only approaches its target without reaching it, so anything within 0.02 units
            // counts as arrival.
            if (distance < 0.02f)
            {
                isActiveMove = false;
                nowTime = delayTime;
            }
            else
            {
                transform.localPosition = Vector3.Lerp(transform.localPosition, targetPosition, speed * Time.deltaTime);
            }
        }

    }

}
