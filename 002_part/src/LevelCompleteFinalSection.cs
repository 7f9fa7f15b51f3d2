/*
 * Fills a level-complete section with the star result. Once the base section has a nonzero
 * startTime, Update writes the text a single time and sets done.
 */
using UnityEngine;

public class LevelCompleteFinalSection : LevelCompleteSection
{
    public GameObject ClickToChange;
    private bool done;

    public override void Start()
    {
        base.Start();

        this.Title.GetComponent<SimpleText>().SetStringID("LEADERBOARD NAME");
        this.ClickToChange.GetComponent<SimpleText>().SetStringID("(CLICK TO CHANGE)");

        // Moves the star animation start to time 0 and shortens the duration by the old start
        // time.
        this.animationDuration -= this.starAnimationBeginTime;
        this.starAnimationBeginTime = 0;
    }

    public override void Update()
    {
        base.Update();
        if (this.startTime == 0 || this.done) return;

        this.Value.GetComponent<SimpleText>().SetText(this.GetResultText());
        this.done = true;
    }

    private string GetResultText()
    {
        string xpert = UserSettings.I.expert ? "EXPERT " : "";
        // Any value other than Silver or Gold reads as bronze; in expert mode the string ID is
        // prefixed.
        switch (this.StarResult)
        {
            case StarValue.Silver:
                return Language.Get(xpert + "SILVER STAR!");
            case StarValue.Gold:
                return Language.Get(xpert + "GOLD STAR!");
            default:
                return Language.Get(xpert + "BRONZE STAR!");
        }
    }
}
