/*
 * Tests each main game job end to end: mirrors, colour selection, menus and cursor, movement,
 * mouse look, coins, the shop, the pistol, checkpoints, death and respawn, pause, and tips. Most
 * tests send the Play line first, which switches the menus and starts the game. They then feed
 * input lines and check either transforms from Find or the printed lines from Shown. BuyPistol is
 * reused wherever a test needs the pistol already bought.
 */
using UnityEngine;
using Xunit;

// One test for each of the game's jobs, driven as a user drives the example.
public class JobTests : SceneTest
{
    [Fact]
    public void MirrorsStandAtThePlayersReflection()
    {
        Run(Play);
        Run("30 Vertical=1 Horizontal=1");
        Run("Jump");
        Run("10");
        var player = Find("Player").position;
        var x = Find("MirrorX").position;
        var z = Find("MirrorZ").position;
        Assert.True(player.y > 0f);
        // The mirrors reflect the player across x = 5 and z = 30. For example, a player at x = 1
        // puts MirrorX at x = 9.
        Assert.Equal(10f - player.x, x.x, 3);
        Assert.Equal(player.y, x.y, 3);
        Assert.Equal(player.z, x.z, 3);
        Assert.Equal(player.x, z.x, 3);
        Assert.Equal(player.y, z.y, 3);
        Assert.Equal(60f - player.z, z.z, 3);
    }

    [Fact]
    public void SelectionListsShowOneColourAndColourThePlayer()
    {
        Run("SkinCSMiddle.ToggleRight SkinCS.ToggleRight EyesCS.ToggleRight");
        // The two skin toggles land on Green. The eyes end with Black in the list and Green in the
        // preview, and the asserts show that the eyes render grey.
        Run("EyesCSMiddle.ToggleRight EyesCSMiddle.ToggleRight EyesCSMiddle.ToggleRight EyesCSMiddle.ToggleRight");
        Assert.Equal(new[] { "Green" }, ShownIn("SkinList"));
        Assert.Equal(new[] { "Green" }, ShownIn("SkinPreview"));
        Assert.Equal(new[] { "Black" }, ShownIn("EyesList"));
        Assert.Equal(new[] { "Green" }, ShownIn("EyesPreview"));
        Assert.EndsWith("color (0, 1, 0)", Shown("Body"));
        Assert.EndsWith("color (0.5, 0.5, 0.5)", Shown("Eyes"));

        // A new load of the scene starts both lists, and the choice they hold, at the first child.
        Engine.Reset();
        // The static indexes are not cleared here as they are in the SceneTest constructor. So a
        // Green after a single toggle shows that the reload itself resets the choice.
        Program.BuildScene();
        Run("SkinCSMiddle.ToggleRight EyesCSMiddle.ToggleRight");
        Assert.Equal(new[] { "Green" }, ShownIn("SkinList"));
        Assert.Equal(new[] { "Green" }, ShownIn("EyesList"));
    }

    [Fact]
    public void PlayShowsTheGameMenuLocksTheCursorAndLetsThePlayerMove()
    {
        // Before Play, forward input must not move the player, and the cursor stays unlocked.
        Run("10 Vertical=1");
        Assert.StartsWith("Player (0, 0, 0)", Shown("Player"));
        Assert.NotNull(Shown("PlayerSelectionMenu"));
        Assert.Null(Shown("GameMenu"));
        Assert.EndsWith("cursor=None", Header());

        Run(Play);
        Run("12 Vertical=1");
        Assert.StartsWith("Player (0, 0, 1)", Shown("Player"));
        Assert.Null(Shown("PlayerSelectionMenu"));
        Assert.NotNull(Shown("GameMenu"));
        Assert.EndsWith("cursor=Locked", Header());

        // Calls the button handlers directly to check that each one shows or hides its menu on its
        // own.
        Run("0 CanvasOnOff.PauseMenuOn CanvasOnOff.DeathMenuOn CanvasOnOff.GameMenuOff CanvasOnOff.PlayerSelectionMenuOn");
        Assert.NotNull(Shown("PauseMenu"));
        Assert.NotNull(Shown("DeathMenu"));
        Assert.Null(Shown("GameMenu"));
        Assert.NotNull(Shown("PlayerSelectionMenu"));
        Run("0 CanvasOnOff.PauseMenuOff CanvasOnOff.DeathMenuOff");
        Assert.Null(Shown("PauseMenu"));
        Assert.Null(Shown("DeathMenu"));
    }

    [Fact]
    public void PlayerWalksRunsCrouchesAndJumps()
    {
        Run(Play);
        // Walking covers 5 units in 60 steps. Running covers 7.5 units in the next 60, reaching
        // 12.5. Crouching covers only 2.5, reaching 15.
        Run("60 Vertical=1");
        Assert.StartsWith("Player (0, 0, 5) ", Shown("Player"));
        Run("60 Vertical=1 LeftShift");
        Assert.StartsWith("Player (0, 0, 12.5) ", Shown("Player"));
        Run("60 Vertical=1 LeftControl");
        Assert.StartsWith("Player (0, 0, 15) facing (0, 0, 1) scale (1, 0.65, 1)", Shown("Player"));
        // An empty line releases the crouch, so the scale part disappears from the printed line.
        Run("");
        Assert.EndsWith("facing (0, 0, 1)", Shown("Player"));
        Run("Jump");
        Run("10");
        Assert.True(Find("Player").position.y > 1f);
        // 60 more steps after the jump bring the player back down to y = 0.
        Run("60");
        Assert.Equal(0f, Find("Player").position.y);
    }

    [Fact]
    public void MouseTurnsThePlayerAndTiltsTheCameraUntilPaused()
    {
        Run(Play);
        Run("Mouse_X=2");
        // Mouse_X=2 turns the player by 10 degrees: sin 10° ≈ 0.174 and cos 10° ≈ 0.985.
        Assert.StartsWith("Player (0, 0, 0) facing (0.174, 0, 0.985)", Shown("Player"));
        Run("30 Mouse_Y=20");
        // After 30 steps of upward mouse input, the camera ends pointing straight up.
        Assert.StartsWith("PlayerCam (0, 0.8, 0) facing (0, 1, 0)", Shown("PlayerCam"));
        Run("escape");
        Run("");
        var facing = Shown("Player");
        // While paused, mouse input must leave the facing exactly as it was.
        Run("10 Mouse_X=5");
        Assert.Equal(facing, Shown("Player"));
    }

    [Fact]
    public void WalkingIntoACoinAddsItsGoldAndTakesIt()
    {
        Run(Play);
        // 80 steps forward reach only the first coin, so gold is 10 and Coin2 is still there.
        Run("80 Vertical=1");
        Assert.EndsWith("text \"Gold: 10$\"", Shown("GoldText"));
        Assert.Null(Shown("Coin1"));
        Assert.StartsWith("Coin2 (0, 0, 12) facing (0.766, 0, 0.643)", Shown("Coin2"));
    }

    [Fact]
    public void BuyingThePistolForTwentyGold()
    {
        Run(Play);
        // Walking forward collects both coins. Stepping back then stands the player at the shop.
        Run("150 Vertical=1");
        Run("40 Vertical=-1");
        Assert.EndsWith("text \"Pistol 20$\"", Shown("ShopText"));
        Assert.EndsWith("text \"Buy [E]\"", Shown("ActionText"));
        // A forward x below -0.9 means the shopkeeper faces almost straight along -x.
        Assert.True((Find("ShopKeeper").rotation * Vector3.forward).x < -0.9f);
        Run("Action");
        Assert.NotNull(Shown("Pistol"));
        Assert.NotNull(Shown("Crosshair"));
        Assert.EndsWith("text \"Gold: 0$\"", Shown("GoldText"));
        Assert.EndsWith("text \"\"", Shown("ShopText"));
        Assert.Null(Shown("ShopZone"));
        Assert.Null(Shown("ShopPistol"));
    }

    [Fact]
    public void PistolFiresABulletForwardAndFollowsTheCrouch()
    {
        BuyPistol();
        Run("Fire");
        var start = Find("Bullet(Clone)").position.z;
        // After 597 more steps the bullet has travelled more than 150 units forward. Two steps
        // later it has been removed.
        Run("597");
        Assert.True(Find("Bullet(Clone)").position.z - start > 150f);
        Run("LeftControl");
        // While crouched, the pistol's z scale goes from 0.03 to 0.045.
        Assert.Contains("scale (1, 1, 0.045)", Shown("Pistol"));
        Run("");
        Assert.Contains("scale (1, 1, 0.03)", Shown("Pistol"));
        Run("2");
        Assert.Null(Shown("Bullet(Clone)"));
    }

    [Fact]
    public void CheckpointMovesTheRespawnPoint()
    {
        Run(Play);
        Run("170 Vertical=1");
        Assert.EndsWith("text \"Checkpoint [E]\"", Shown("ActionText"));
        Run("Action");
        Assert.EndsWith("Triggered=true", Shown("Checkpoint"));
        // With no other change, the respawn point has moved to the checkpoint's z of 14.
        Assert.StartsWith("RespawnPoint (0, 0, 14)", Shown("RespawnPoint"));
        Assert.EndsWith("text \"\"", Shown("ActionText"));
    }

    [Fact]
    public void DeathShowsTheDeathCamAndMenuAndRespawnBringsThePlayerBack()
    {
        Run(Play);
        Run("282 Vertical=1");
        Assert.NotNull(Shown("DeathCam"));
        Assert.Null(Shown("PlayerCam"));
        // The death camera tilts downward over 58 steps. The death menu appears only after 3 more.
        Run("58");
        Assert.True((Find("DeathCam").rotation * Vector3.forward).y < -0.5f);
        Assert.Null(Shown("DeathMenu"));
        Run("3");
        Assert.EndsWith("text \"Deaths: 1\"", Shown("DeathMenuText"));
        Assert.Null(Shown("GameMenu"));
        Run("Death.Respawn");
        // No checkpoint was used, so respawn returns the player to the origin.
        Assert.StartsWith("Player (0, 0, 0)", Shown("Player"));
        Assert.NotNull(Shown("PlayerCam"));
        Assert.Null(Shown("DeathCam"));
        Assert.Null(Shown("DeathMenu"));
        Assert.EndsWith("text \"Deaths: 1\"", Shown("DeathText"));
    }

    [Fact]
    public void EscapePausesAndResumeAndQuitFollowTheButtons()
    {
        BuyPistol();
        Run("escape");
        // Escape has no effect until the next step. Only after the following empty line is
        // timeScale 0.
        Assert.Contains("timeScale=1", Header());
        Run("");
        Assert.EndsWith("timeScale=0 cursor=None", Header());
        Assert.EndsWith("text \"Gold: 0$\"", Shown("PauseGoldText"));
        Assert.EndsWith("text \"Deaths: 0\"", Shown("PauseDeathText"));
        Assert.Null(Shown("GoldText"));
        Assert.Null(Shown("DeathText"));
        // Firing is disabled while the pause menu is open.
        Assert.False(PistolFire.Work);

        // Fire sent in the same line as Resume produces no bullet. After 6 more steps, Fire does
        // produce one.
        Run(Resume + " Fire");
        Assert.EndsWith("timeScale=1 cursor=Locked", Header());
        Assert.Null(Shown("PauseMenu"));
        Assert.NotNull(Shown("GoldText"));
        Assert.NotNull(Shown("DeathText"));
        Assert.Null(Shown("Bullet(Clone)"));
        Run("6");
        Run("Fire");
        Assert.NotNull(Shown("Bullet(Clone)"));

        bool quit = false;
        Application.quitting += () => quit = true;
        // Quit is observed through the Application.quitting event.
        Run("GameEngine.Quit");
        Assert.True(quit);
    }

    [Fact]
    public void TipShowsOnEnteringAndJumpClearsIt()
    {
        Run(Play);
        Run("30 Vertical=1");
        Assert.EndsWith("text \"Press Space to jump\"", Shown("TipText"));
        Run("Jump");
        // The tip is still shown 29 steps after the jump and cleared 2 steps later.
        Run("29");
        Assert.EndsWith("text \"Press Space to jump\"", Shown("TipText"));
        Run("2");
        Assert.EndsWith("text \"\"", Shown("TipText"));
    }
}
