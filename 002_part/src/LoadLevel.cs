using System;
using UnityEngine;

[Serializable]
public class LoadLevel : MonoBehaviour
{
    public int scenenumber;

    public virtual void OnMouseDown()
    {
        // scenenumber is a build index, the same index the unlock value is compared against.
        Application.LoadLevel(scenenumber);
    }

    public virtual void Main()
    {
    }
}
