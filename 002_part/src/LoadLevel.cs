using System;
using UnityEngine;

[Serializable]
public class LoadLevel : MonoBehaviour
{
    public int scenenumber;

    public virtual void OnMouseDown()
    {
        // scenenumber is the build index of the level to open.
        Application.LoadLevel(scenenumber);
    }

    public virtual void Main()
    {
    }
}
