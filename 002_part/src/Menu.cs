/*
 * Clicking this object's collider also loads the LevelSelect scene.
 */
using System;
using UnityEngine;

[Serializable]
public class Menu : MonoBehaviour
{
    public virtual void OnMouseDown()
    {
        Application.LoadLevel("LevelSelect");
    }

    public virtual void Main()
    {
    }
}
