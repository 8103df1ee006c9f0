/*
 * Clicking after the level opens makes the pan four times faster and removes this object.
 */
using System;
using UnityEngine;

[Serializable]
public class SpeedUpPan : MonoBehaviour
{
    public virtual void OnMouseDown()
    {
        if (Globals.levelopen == 1) {
            Globals.panspeed = 4;
            Destroy(gameObject);
        }
    }

    public virtual void Main()
    {
    }
}
