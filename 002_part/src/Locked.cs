/*
 * At Start, replaces this object's SpriteRenderer sprite with spriteImage when
 * Globals.levelsunlocked is at least number; otherwise the sprite is left as it is.
 */
using System;
using UnityEngine;

[Serializable]
public class Locked : MonoBehaviour
{
    public int number;

    public Sprite spriteImage;

    public virtual void Start()
    {
        if (Globals.levelsunlocked >= number)
            ((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).sprite = spriteImage;
    }

    public virtual void Main()
    {
    }
}
