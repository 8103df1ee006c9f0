/*
 * Keeps a single Music-tagged object alive across scene loads by destroying this one when another
 * already exists.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class MusicLooper : MonoBehaviour
{
    public virtual void Awake()
    {
        if (Extensions.get_length(GameObject.FindGameObjectsWithTag("Music")) > 1)
            Destroy(gameObject);
        DontDestroyOnLoad(transform.gameObject);
    }

    public virtual void Main()
    {
    }
}
