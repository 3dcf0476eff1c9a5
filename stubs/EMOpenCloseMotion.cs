// Replaces EMOpenCloseMotion, a menu-motion asset that can't be had: Close puts the item in its
// closed pose (scale zero), Open in its open pose (scale one), at once.
using UnityEngine;

public class EMOpenCloseMotion : MonoBehaviour
{
    public void Open() => transform.localScale = new Vector3(1, 1, 1);
    public void Close() => transform.localScale = Vector3.zero;
}
