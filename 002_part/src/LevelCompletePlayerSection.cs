/*
 * Shows how the player fared once the base section starts. Value is hidden in Start, then Update
 * shows it and writes the text a single time.
 */
using UnityEngine;

public class LevelCompletePlayerSection : LevelCompleteSection
{
    private bool done;

    public override void Start()
    {
        base.Start();

        this.Title.GetComponent<SimpleText>().SetStringID("PLAYER");
        this.Value.active = false;
        // The star animation starts at 0, and its duration shrinks by the old start time.
        this.animationDuration -= this.starAnimationBeginTime;
        this.starAnimationBeginTime = 0;
    }

    // Update is called once per frame
    public override void Update()
    {
        base.Update();
        if (this.startTime == 0 || this.done) return;

        this.Value.active = true;
        this.Value.renderer.enabled = true;
        this.Value.GetComponent<SimpleText>().SetText(this.GetResultText());
        this.done = true;
    }

    private string GetResultText()
    {
        // Lives lost take priority over shields lost, with singular and plural string IDs: 0 lives
        // and 2 shields give "%d SHIELDS LOST" with 2.
        if (LevelCompleteScreen.Result.PlayerLivesLost > 0)
        {
            if (LevelCompleteScreen.Result.PlayerLivesLost == 1)
            {
                return Language.Get("%d LIFE LOST", 1);
            }

            return Language.Get("%d LIVES LOST", LevelCompleteScreen.Result.PlayerLivesLost);
        }

        if (LevelCompleteScreen.Result.PlayerLostShields > 0)
        {
            if (LevelCompleteScreen.Result.PlayerLostShields == 1)
            {
                return Language.Get("%d SHIELD LOST", 1);
            }

            return Language.Get("%d SHIELDS LOST", LevelCompleteScreen.Result.PlayerLostShields);
        }

        return Language.Get("NO SHIELD LOST");
    }
}
