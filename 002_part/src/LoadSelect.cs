/*
 * Clicking this object's collider loads the scene named LevelSelect.
 */
using System;
using UnityEngine;

[Serializable]
public class LoadSelect : MonoBehaviour
{
    public virtual void OnMouseDown()
    {
        Application.LoadLevel("LevelSelect");
    }

    public virtual void Main()
    {
    }
}
