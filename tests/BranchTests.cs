/*
 * Checks the edge cases around the main jobs: a refused purchase and its timed error, a checkpoint
 * prompt that clears and is used once, escape ignored before play and after death, a tip shown
 * once, colour lists that wrap, and slower gaits inside the house. Each test starts from the fresh
 * scene that the SceneTest constructor builds, drives it with input lines through Run, and reads
 * back the printed object lines.
 */
using Xunit;

// The branches that the jobs rest on.
public class BranchTests : SceneTest
{
    [Fact]
    public void UnderTwentyGoldTheShopRefusesAndTheErrorGoesAfterHalfASecond()
    {
        Run(Play);
        // One coin has been taken by this point, so gold is 10. That is under the price of 20, so
        // the purchase must fail.
        Run("100 Vertical=1");
        Run("Action");
        Assert.EndsWith("text \"Not enough gold!\"", Shown("ErrorText"));
        Assert.EndsWith("text \"Gold: 10$\"", Shown("GoldText"));
        Assert.Null(Shown("Pistol"));
        Assert.NotNull(Shown("ShopZone"));
        // The error is still shown after the 29 step and gone after 2 more, which brackets when it
        // is cleared.
        Run("29");
        Assert.EndsWith("text \"Not enough gold!\"", Shown("ErrorText"));
        Run("2");
        Assert.EndsWith("text \"\"", Shown("ErrorText"));
    }

    [Fact]
    public void CheckpointPromptClearsOnLeavingAndIsUsedOnce()
    {
        Run(Play);
        Run("170 Vertical=1");
        // Walking back out of the checkpoint area must clear the prompt. Walking in again must
        // bring it back.
        Run("30 Vertical=-1");
        Assert.EndsWith("text \"\"", Shown("ActionText"));
        Run("30 Vertical=1");
        Assert.EndsWith("text \"Checkpoint [E]\"", Shown("ActionText"));
        Run("Action");
        Run("10");
        Assert.EndsWith("text \"\"", Shown("ActionText"));
    }

    [Fact]
    public void EscapeIsIgnoredBeforePlayAndWhileDead()
    {
        // Before Play, escape must leave timeScale at 1 and the pause menu hidden.
        Run("escape");
        Run("");
        Assert.Contains("timeScale=1", Header());
        Assert.Null(Shown("PauseMenu"));

        Run(Play);
        // 282 steps forward is the walk that kills the player, as the death test also shows.
        Run("282 Vertical=1");
        Run("escape");
        Run("");
        Assert.Contains("timeScale=1", Header());
        Assert.Null(Shown("PauseMenu"));
    }

    [Fact]
    public void TipIsShownOnlyOnce()
    {
        Run(Play);
        Run("30 Vertical=1");
        Run("Jump");
        Run("60");
        Run("40 Vertical=-1");
        Run("40 Vertical=1");
        Assert.EndsWith("text \"\"", Shown("TipText"));
    }

    [Fact]
    public void ListsWrapAround()
    {
        // ToggleLeft on the first entry jumps to the last one, Magenta. ToggleRight then goes back
        // to the first, Red.
        Run("SkinCSMiddle.ToggleLeft EyesCS.ToggleLeft");
        Assert.Equal(new[] { "Magenta" }, ShownIn("SkinList"));
        Assert.Equal(new[] { "Magenta" }, ShownIn("EyesPreview"));
        Assert.EndsWith("color (1, 0, 1)", Shown("Body"));
        Run("SkinCSMiddle.ToggleRight EyesCS.ToggleRight");
        Assert.Equal(new[] { "Red" }, ShownIn("SkinList"));
        Assert.Equal(new[] { "Red" }, ShownIn("EyesPreview"));
        Assert.EndsWith("color (1, 0, 0)", Shown("Body"));
    }

    [Fact]
    public void HouseSlowsEveryGaitAndLeavingItStandsThePlayerUp()
    {
        Run(Play);
        Run("205 Vertical=1");
        float z = Find("Player").position.z;
        // Outside the house, 60 walking steps cover 5 units, so 12 cover 1. Here 12 running steps
        // cover only 0.5.
        Run("12 Vertical=1 LeftShift");
        Assert.Equal(0.5f, Find("Player").position.z - z, 3);
        Run("LeftControl");
        Run("");
        Assert.Contains("scale (1, 0.65, 1)", Shown("Player"));
        Run("60 Vertical=1");
        Assert.DoesNotContain("scale", Shown("Player"));
        z = Find("Player").position.z;
        // After leaving the house, 12 walking steps cover a full 1 unit again.
        Run("12 Vertical=1");
        Assert.Equal(1f, Find("Player").position.z - z, 3);
    }
}
