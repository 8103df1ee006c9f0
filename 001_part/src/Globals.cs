using UnityEngine;

[System.Serializable]
public class Globals : MonoBehaviour
{
    #region Fields

    /// <summary>
    /// Static fields are shared by every instance and never saved by Unity serialization.
    /// </summary>
    public static int panspeed = 1; 
    /// <summary>
    /// Starts at one so the first level is always playable.
    /// </summary>
    public static int levelsunlocked = 1;
    
    #endregion
}
