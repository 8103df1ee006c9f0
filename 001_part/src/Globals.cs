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
    public static int score;
    public static int levelopen;
    public static int panover;
    /// <summary>
    /// 0 while playing, 1 when the level is passed, 2 when it is failed.
    /// </summary>
    public static int LevelCompleted;
    public static int OneStar;
    public static int TwoStar;
    public static int ThreeStar;
    
    #endregion
}
