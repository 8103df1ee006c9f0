/*
 * Moves this object from its starting position to pointB over time, then sets Globals.panover to 1
 * and returns panspeed to 1.
 */
using System;
using UnityEngine;

[Serializable]
public class Pan : MonoBehaviour
{
    public Vector3 pointB;

    public virtual System.Collections.IEnumerator Start()
    {
        Vector3 pointA = transform.position;
        yield return StartCoroutine_Auto(MoveObject(transform, pointA, pointB, 5f));
    }

    public virtual System.Collections.IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
    {
        float i = 0;
        // The step is recomputed each frame so a panspeed change takes effect mid-pan.
        while (i < 1.0f)
        {
            // At panspeed 1 with time 5, each second adds 0.1, so the pan takes about 10 seconds;
            // at panspeed 4 it takes about 2.5.
            i = i + Time.deltaTime * Globals.panspeed / time / 2;
            thisTransform.position = Vector3.Lerp(startPos, endPos, i);
            yield return null;
        }

        Globals.panover = 1;
        Globals.panspeed = 1;
    }

    public virtual void Main()
    {
    }
}
