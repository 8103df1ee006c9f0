/*
 * Drives a level's result screen. Start resets the shared Globals state, and Update waits for
 * Globals.LevelCompleted to become 1 (passed) or 2 (failed). Each outcome plays a sound and starts
 * a coroutine that requests an interstitial ad and then reveals panel objects on timed delays.
 * Only the pass path awards stars, updates the saved unlock count and shows the next button.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelManager : MonoBehaviour
{
    public Camera Cammy;

    /// <summary>
    /// Set to 1 when the fail sequence starts, so Update runs that sequence only once per scene
    /// load.
    /// </summary>
    public int loseonce;

    /// <summary>
    /// Index 0 is played on a pass and index 1 on a fail.
    /// </summary>
    public AudioClip[] clippers;

    public Transform next;

    public Transform PassText;

    public Transform replay;

    public Transform ScoreText;

    public Transform ScoreMesh;

    public Transform EndScore;

    public Transform Paper;

    public Transform menu;

    public Transform GC1;

    public Transform GC2;

    public Transform GC3;

    public Transform C1;

    public Transform C2;

    public Transform C3;

    public Transform FailText;

    /// <summary>
    /// The same once-only guard as loseonce, for the pass sequence.
    /// </summary>
    public int winonce;

    public virtual void Start()
    {
        Globals.score = 0;
        Globals.levelopen = 0;
        Globals.panspeed = 1;
        Globals.panover = 0;
        Globals.LevelCompleted = 0;
        StartCoroutine_Auto(FreeScores());
    }

    public virtual System.Collections.IEnumerator FreeScores()
    {
        // Keeps levelopen at 0 for 0.3 seconds after Start, so SpeedUpPan ignores early clicks.
        yield return new WaitForSeconds(0.3f);
        Globals.levelopen = 1;
    }

    public virtual void Update()
    {
        if (Globals.LevelCompleted == 1 && winonce == 0)
        {
            winonce = 1;
            audio.clip = clippers[0];
            audio.Play();
            StartCoroutine_Auto(LevelPassed());
        }

        if (Globals.LevelCompleted == 2 && loseonce == 0)
        {
            loseonce = 1;
            audio.clip = clippers[1];
            audio.Play();
            StartCoroutine_Auto(LevelFailed());
        }
    }

    public virtual System.Collections.IEnumerator LevelPassed()
    {
        yield return new WaitForSeconds(1);
        AdmobAd.Instance().LoadInterstitialAd();
        PassText.active = true;
        Paper.active = true;
        ScoreMesh.active = false;
        ScoreText.active = false;
        EndScore.active = true;
        GC1.active = true;
        GC2.active = true;
        GC3.active = true;
        yield return new WaitForSeconds(0.5f);
        // Each star shows when the score reaches its threshold: with thresholds 100, 200 and 300,
        // a score of 250 lights C1 and C2.
        if (Globals.score >= Globals.OneStar)
            C1.active = true;
        yield return new WaitForSeconds(0.3f);
        if (Globals.score >= Globals.TwoStar)
            C2.active = true;
        yield return new WaitForSeconds(0.3f);
        if (Globals.score >= Globals.ThreeStar)
            C3.active = true;
        // For example, finishing build index 3 while levelsunlocked is 2 stores 3 in Globals and
        // PlayerPrefs, while a lower index leaves both unchanged.
        if (Application.loadedLevel >= Globals.levelsunlocked)
        {
            Globals.levelsunlocked = Application.loadedLevel;
            PlayerPrefs.SetInt("LevelsUnlocked", Globals.levelsunlocked);
        }

        yield return new WaitForSeconds(0.3f);
        next.active = true;
        menu.active = true;
        replay.active = true;
    }

    public virtual System.Collections.IEnumerator LevelFailed()
    {
        yield return new WaitForSeconds(1);
        AdmobAd.Instance().LoadInterstitialAd();
        FailText.active = true;
        Paper.active = true;
        ScoreMesh.active = false;
        ScoreText.active = false;
        EndScore.active = true;
        GC1.active = true;
        GC2.active = true;
        GC3.active = true;
        yield return new WaitForSeconds(0.3f);
        menu.active = true;
        replay.active = true;
    }

    public virtual void Main()
    {
    }
}
