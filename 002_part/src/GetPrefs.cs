using System;
using UnityEngine;

[Serializable]
public class GetPrefs : MonoBehaviour
{
    public virtual void Start()
    {
        // Returns 0 when nothing has been saved yet.
        Globals.levelsunlocked = PlayerPrefs.GetInt("LevelsUnlocked");
    }

    public virtual void Main()
    {
    }
}
