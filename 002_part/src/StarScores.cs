/*
 * Copies this scene's star thresholds into Globals in Awake, where LevelManager compares
 * Globals.score against them when the level ends.
 */
using System;
using UnityEngine;

[Serializable]
public class StarScores : MonoBehaviour
{
    public int OneStarScore;

    public int TwoStarScore;

    public int ThreeStarScore;

    public virtual void Awake()
    {
        Globals.OneStar = OneStarScore;
        Globals.TwoStar = TwoStarScore;
        Globals.ThreeStar = ThreeStarScore;
    }

    public virtual void Main()
    {
    }
}
