/*
 * Counts the collected-orbs display up from zero to the level result once the section starts.
 */
using UnityEngine;

public class LevelCompleteOrbsSection : LevelCompleteSection
{
    private bool done;

    public override void Start()
    {
        base.Start();

        this.Title.GetComponent<SimpleText>().SetStringID("ORBS COLLECTED");
    }

    // Update is called once per frame
    public override void Update()
    {
        base.Update();
        if (this.startTime == 0 || this.done) return;

        float elapsedTime = Time.time - this.startTime;
        // Progress runs over TickDuration. With 12 orbs at half time, CeilToInt(6) shows "06/"
        // plus the level total, and reaching 1 stops the updates.
        float n = Mathf.Min(1, elapsedTime / TickDuration);
        int value = Mathf.CeilToInt(LevelCompleteScreen.Result.OrbsCollected * n);
        this.Value.GetComponent<SimpleText>().SetText(value.ToString("D2") + "/" + LevelCompleteScreen.Result.OrbsOnLevel);
        if (n == 1f)
        {
            this.done = true;
        }
    }
}
