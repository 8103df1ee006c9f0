/*
 * Clicking loads the scene whose build index follows the current one.
 */
using System;
using UnityEngine;

[Serializable]
public class NextLevel : MonoBehaviour
{
    public virtual void OnMouseDown()
    {
        Application.LoadLevel(Application.loadedLevel + 1);
    }

    public virtual void Main()
    {
    }
}
