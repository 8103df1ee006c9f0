/*
 * Each frame, copies Globals.score into two UI Text fields: as a plain number into levelscore and
 * with a "Score: " prefix into endscore.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class TextManager : MonoBehaviour
{
    public Text levelscore;

    public Text endscore;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        levelscore.text = Globals.score.ToString();
        endscore.text = RuntimeServices.op_Addition("Score: ", Globals.score.ToString());
    }

    public virtual void Main()
    {
    }
}
