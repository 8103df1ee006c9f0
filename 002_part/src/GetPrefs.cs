using System;
using UnityEngine;

[Serializable]
public class GetPrefs : MonoBehaviour
{
    public virtual void Start()
    {
        // Returns 1 when nothing has been saved yet, so the first level stays playable.
        Globals.levelsunlocked = PlayerPrefs.GetInt("LevelsUnlocked", 1);
    }

    public virtual void Main()
    {
    }
}
