// The start: plays the Unity engine's part. It builds the game's scene with the scripts of both parts and
// their Inspector values, runs frames through the engine's stand-in from typed input, and prints what is shown.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Set through Application.quitting, so a script that calls Application.Quit in any frame, even
    /// the one inside BuildScene, ends the read loop and keeps that line's result from being
    /// printed.
    /// </summary>
    static bool quit;

    public static void Main()
    {
        // Subscribed before BuildScene, because BuildScene already runs a frame and a quit raised
        // there must still be seen.
        Application.quitting += () => quit = true;
        BuildScene();
        string line;
        // The loop ends on quit or when input runs out, since ReadLine gives null at the end of
        // input.
        while (!quit && (line = Console.ReadLine()) != null)
        {
            Run(line);
            if (!quit)
            {
                Console.Write(Show());
            }
        }
    }

    // One line of input: [N] token…, N frames holding the keys, buttons and axes; Type.Method clicks first.
    public static void Run(string line)
    {
        // Empty entries are dropped, so repeated spaces do no harm, and a blank line runs one
        // frame with nothing held.
        var tokens = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
        int frames = 1;
        // Only a leading number counts as a frame count. "30 Jump Vertical=1" runs 30 frames
        // holding Jump with the Vertical axis at 1, and a count of 0 or less runs no frames but
        // still does its clicks.
        if (tokens.Count > 0 && int.TryParse(tokens[0], out int count))
        {
            frames = count;
            tokens.RemoveAt(0);
        }
        var held = new List<string>();
        var axes = new Dictionary<string, float>();
        // Underscores become spaces so that a name with a space fits in one token; for example
        // "Mouse_X=2" sets the axis "Mouse X" to 2.
        foreach (var token in tokens.Select(t => t.Replace('_', ' ')))
        {
            var parts = token.Split('=');
            // The axis test comes first, so "Vertical=0.5" is read as an axis despite its dot. The
            // invariant culture always reads "." as the decimal point, and float.Parse throws on
            // anything that is not a number.
            if (parts.Length == 2)
            {
                axes[parts[0]] = float.Parse(parts[1], CultureInfo.InvariantCulture);
            }
            else if (token.Contains('.'))
            {
                // Clicks happen at once, in token order, before any of this line's frames run.
                Click(token);
            }
            else
            {
                // Every frame of the line gets the same held set, so with the stub's Input a
                // button reads as pressed down only in the first of those frames and as held in
                // the rest.
                held.Add(token);
            }
        }
        for (int i = 0; i < frames && !quit; i++)
        {
            Engine.RunFrame(held, axes);
        }
    }

    // A UI button wired to that public method of the scene's component of that type.
    static void Click(string button)
    {
        // parts[0] is the short type name of a component and parts[1] a method name; anything
        // after a second dot is ignored.
        var parts = button.Split('.');
        // Searches every object in scene order, inactive ones included, so a button on a hidden
        // menu can still be clicked. First throws when no object has a component of that type.
        var target = Engine.Scene.Select(o => o.GetComponent(parts[0])).First(c => c != null);
        // GetMethod finds only public methods, and the null arguments fit only a method without
        // parameters. A missing name gives null and a NullReferenceException here.
        // DoNotWrapExceptions lets an exception thrown by the script surface as itself instead of
        // inside a TargetInvocationException.
        target.GetType().GetMethod(parts[1]).Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
    }

    public static string Show()
    {
        var shown = new StringBuilder($"t={Number(Time.time)} timeScale={Number(Time.timeScale)} cursor={Cursor.lockState}\n");
        // Only root objects start a walk, in scene order; every other object is printed under its
        // parent by the recursion.
        foreach (var obj in Engine.Scene.Where(o => o.transform.parent == null))
        {
            Show(obj.transform, "", shown);
        }
        return shown.ToString();
    }

    static void Show(Transform transform, string indent, StringBuilder shown)
    {
        var obj = transform.gameObject;
        // An inactive object is left out together with its whole subtree, even children that are
        // active themselves.
        if (!obj.activeSelf)
        {
            return;
        }
        // The position is in world space, and the facing is the world rotation applied to forward,
        // so an unturned object faces (0, 0, 1).
        shown.Append($"{indent}{obj.name} {Numbers(transform.position)} facing {Numbers(transform.rotation * Vector3.forward)}");
        var scale = transform.localScale;
        // The local scale is printed only when some axis differs from 1, as with the pistol's (1,
        // 1, 0.03).
        if (scale.x != 1f || scale.y != 1f || scale.z != 1f)
        {
            shown.Append($" scale {Numbers(scale)}");
        }
        if (obj.GetComponent<Text>())
        {
            shown.Append($" text \"{obj.GetComponent<Text>().text}\"");
        }
        if (obj.GetComponent<Renderer>())
        {
            var color = obj.GetComponent<Renderer>().material.color;
            shown.Append($" color ({Number(color.r)}, {Number(color.g)}, {Number(color.b)})");
        }
        if (obj.GetComponent<Animator>())
        {
            // Each animator parameter prints as name=true or name=false, in the dictionary's
            // order.
            foreach (var parameter in obj.GetComponent<Animator>().parameters)
            {
                shown.Append($" {parameter.Key}={(parameter.Value ? "true" : "false")}");
            }
        }
        shown.Append('\n');
        for (int i = 0; i < transform.childCount; i++)
        {
            Show(transform.GetChild(i), indent + "  ", shown);
        }
    }

    /// <summary>
    /// Rounds to three places, then adds 0.0 so that a negative zero becomes 0 and prints without a
    /// minus sign, and the format drops trailing zeros. So 0.0166667 prints "0.017", -0.0004 prints
    /// "0", and 2.5 prints "2.5".
    /// </summary>
    static string Number(float value) => (Math.Round(value, 3) + 0.0).ToString("0.###", CultureInfo.InvariantCulture);

    static string Numbers(Vector3 v) => $"({Number(v.x)}, {Number(v.y)}, {Number(v.z)})";

    // The scene, as the engine loads it, with its first frame run.
    public static void BuildScene()
    {
        // Each Make adds its object to the scene list, so the order of these calls sets the order
        // of Start and Update calls, of Click's search and of the printed roots. The coordinates
        // given are local to the parent.
        var player = Make("Player", null, 0f, 0f, 0f);
        player.tag = "Player";
        var body = Make("Body", player, 0f, 0f, 0f);
        var eyes = Make("Eyes", player, 0f, 0f, 0f);
        // The camera sits 0.8 above the player's origin and carries the pistol and its spawner, so
        // both follow the camera's turns.
        var playerCam = Make("PlayerCam", player, 0f, 0.8f, 0f);
        var pistol = Make("Pistol", playerCam, 0f, 0f, 0f);
        var spawner = Make("Spawner", pistol, 0f, 0f, 0f);
        var prefabs = Make("Prefabs", null, 0f, 0f, 0f);
        var bullet = Make("Bullet", prefabs, 0f, 0f, 0f);
        // The course runs along z: the tip zone at 3, the coins at 6 and 12, the shop at 9, the
        // checkpoint at 15, the house at 18 and the death zone at 22.
        var tipZone = Make("TipZone", null, 0f, 0f, 3f);
        var coin1 = Make("Coin1", null, 0f, 0f, 6f);
        var coin2 = Make("Coin2", null, 0f, 0f, 12f);
        var shopZone = Make("ShopZone", null, 0f, 0f, 9f);
        var shopPistol = Make("ShopPistol", null, 2f, 1f, 9f);
        var shopKeeper = Make("ShopKeeper", null, 3f, 0f, 9f);
        var checkpoint = Make("Checkpoint", null, 0f, 0f, 15f);
        // As a child of the checkpoint at local z -1, this point lies at world (0, 0, 14).
        var respawnPosition = Make("RespawnPosition", checkpoint, 0f, 0f, -1f);
        var respawnPoint = Make("RespawnPoint", null, 0f, 0f, 0f);
        var house = Make("House", null, 0f, 0f, 18f);
        var deathZone = Make("DeathZone", null, 0f, 0f, 22f);
        var deathCamPosition = Make("DeathCamPosition", null, 0f, 5f, 19f);
        var deathCam = Make("DeathCam", null, 0f, 0f, 0f);
        var mirrorPlane = Make("MirrorPlane", null, 5f, 0f, 30f);
        var mirrorX = Make("MirrorX", null, 0f, 0f, 0f);
        var mirrorZ = Make("MirrorZ", null, 0f, 0f, 0f);
        var canvas = Make("Canvas", null, 0f, 0f, 0f);
        var selection = Make("PlayerSelectionMenu", canvas, 0f, 0f, 0f);
        var skinList = List("SkinList", selection);
        var eyesList = List("EyesList", selection);
        var skinPreview = List("SkinPreview", selection);
        var eyesPreview = List("EyesPreview", selection);
        var gameMenu = Make("GameMenu", canvas, 0f, 0f, 0f);
        var goldText = Label("GoldText", gameMenu);
        var deathText = Label("DeathText", gameMenu);
        var actionText = Label("ActionText", gameMenu);
        var shopText = Label("ShopText", gameMenu);
        var errorText = Label("ErrorText", gameMenu);
        var tipText = Label("TipText", gameMenu);
        var crosshair = Make("Crosshair", gameMenu, 0f, 0f, 0f);
        var pauseMenu = Make("PauseMenu", canvas, 0f, 0f, 0f);
        var pauseGoldText = Label("PauseGoldText", pauseMenu);
        var pauseDeathText = Label("PauseDeathText", pauseMenu);
        var deathMenu = Make("DeathMenu", canvas, 0f, 0f, 0f);
        var deathMenuText = Label("DeathMenuText", deathMenu);
        var gameEngine = Make("GameEngine", null, 0f, 0f, 0f);

        // The player is a solid 1×2×1 box. It overlaps a 2-unit trigger box when the centres are
        // less than 1.5 apart on x and z and less than 2 apart on y, so the tip zone at z = 3 is
        // entered once the player's z passes 1.5.
        Box(player.AddComponent<CharacterController>(), false, 1f, 2f, 1f);
        player.AddComponent<PlayerMovoment>();
        body.AddComponent<Renderer>();
        body.AddComponent<PlayerColor>();
        eyes.AddComponent<Renderer>();
        eyes.AddComponent<PlayerEyesColor>();
        playerCam.AddComponent<FirstPersonCamera>();
        pistol.SetActive(false);
        // A 90° turn about x points the pistol's forward straight down, so while the camera is
        // unturned the pistol is shown facing (0, -1, 0).
        pistol.transform.localRotation = Quaternion.AngleAxis(90f, Vector3.right);
        pistol.transform.localScale = new Vector3(1f, 1f, 0.03f);
        var pistolFire = pistol.AddComponent<PistolFire>();
        pistolFire.Spawner = spawner;
        pistolFire.Bullet = bullet;
        pistolFire.BulletSpeed = 1000f;

        // With Prefabs off, the bullet template is never active, so the engine skips its Rigidbody
        // and Collider. A copy made by Instantiate has no parent and keeps the bullet's own active
        // flag, so the copy is active.
        prefabs.SetActive(false);
        bullet.AddComponent<Rigidbody>();
        Box(bullet.AddComponent<Collider>(), false, 0.1f, 0.1f, 0.1f);

        Box(tipZone.AddComponent<Collider>(), true, 2f, 2f, 2f);
        var tips = tipZone.AddComponent<CollisionTips>();
        tips.ActionText = "Jump";
        tips.ActionObjectText = tipText;
        tips.Text = "Press Space to jump";

        foreach (var coin in new[] { coin1, coin2 })
        {
            Box(coin.AddComponent<Collider>(), true, 1f, 1f, 1f);
            coin.AddComponent<Coin>().pluscoin = 10;
        }

        Box(shopZone.AddComponent<Collider>(), true, 2f, 2f, 2f);
        var shop = shopZone.AddComponent<Shop>();
        shop.ShopPistol = shopPistol;
        shop.ShopZone = shopZone;
        shop.Pistol = pistol;
        shop.Crosshair = crosshair;
        shop.ActionText = actionText;
        shop.ShopText = shopText;
        shop.ErrorText = errorText;
        shop.Text = "Pistol 20$";
        shopKeeper.AddComponent<ShopKeeperLook>().PlayerHead = playerCam.transform;

        Box(checkpoint.AddComponent<Collider>(), true, 2f, 2f, 2f);
        // The parameter is set before any frame runs, so the checkpoint prints Triggered=false
        // from the start.
        checkpoint.AddComponent<Animator>().SetBool("Triggered", false);
        var flag = checkpoint.AddComponent<Checkpoint>();
        flag.RespawnPoint = respawnPoint.transform;
        flag.RespawnPosition = respawnPosition.transform;
        flag.ActionText = actionText;

        // No script sits on the house, so its trigger messages reach only the scripts on the other
        // collider's object, here the player.
        house.tag = "CrouchZone";
        Box(house.AddComponent<Collider>(), true, 2f, 3f, 2f);

        Box(deathZone.AddComponent<Collider>(), true, 2f, 2f, 2f);
        var death = deathZone.AddComponent<Death>();
        death.respawnPoint = respawnPoint.transform;
        death.Player = player;
        death.PlayerCam = playerCam;
        death.DeathCam = deathCam;
        death.DeathCamPosition = deathCamPosition;
        death.GameMenu = gameMenu;
        death.DeathMenu = deathMenu;
        // The death camera starts off, so its DeathCamLook gets neither Start nor Update until the
        // object is activated.
        deathCam.SetActive(false);
        deathCam.AddComponent<DeathCamLook>().Player = player.transform;

        var mirrorCP = mirrorX.AddComponent<MirrorCP>();
        mirrorCP.plane = mirrorPlane;
        mirrorCP.characther = player;
        mirrorCP.directionFaced = Direction1.X;
        var mirrorGame = mirrorZ.AddComponent<MirrorGame>();
        mirrorGame.plane = mirrorPlane;
        mirrorGame.characther = player;
        mirrorGame.directionFaced = Direction1.Z;

        var menus = canvas.AddComponent<CanvasOnOff>();
        menus.PlayerSelectionMenu = selection;
        menus.GameMenu = gameMenu;
        menus.DeathMenu = deathMenu;
        menus.PauseMenu = pauseMenu;
        var gold = canvas.AddComponent<Gold>();
        gold.GGoldText = goldText;
        gold.PGoldText = pauseGoldText;
        var deaths = canvas.AddComponent<Deaths>();
        deaths.GDeathText = deathText;
        deaths.PDeathText = pauseDeathText;
        deaths.DDeathText = deathMenuText;
        skinList.AddComponent<SkinCSMiddle>();
        eyesList.AddComponent<EyesCSMiddle>();
        skinPreview.AddComponent<SkinCS>();
        eyesPreview.AddComponent<EyesCS>();
        // Turning these off after wiring is fine because no frame has run yet. The crosshair keeps
        // its own off flag, so it stays hidden when GameMenu is later turned on.
        gameMenu.SetActive(false);
        crosshair.SetActive(false);
        pauseMenu.SetActive(false);
        deathMenu.SetActive(false);

        var engine = gameEngine.AddComponent<GameEngine>();
        engine.GameMenu = gameMenu;
        engine.PauseMenu = pauseMenu;
        engine.DeathText = deathText.gameObject;
        engine.GoldText = goldText.gameObject;
        engine.Pistol = pistol;

        // This first frame starts every behaviour on an active object and runs its Update once,
        // leaving t at 1/60, which prints as 0.017. Behaviours under the hidden menus start only
        // in the first frame after those menus are shown.
        Engine.RunFrame(new string[0], new Dictionary<string, float>());
    }

    static GameObject Make(string name, GameObject parent, float x, float y, float z)
    {
        var obj = new GameObject(name);
        obj.transform.parent = parent?.transform;
        obj.transform.localPosition = new Vector3(x, y, z);
        return obj;
    }

    /// <summary>
    /// The size is the box's full extent on each axis, centred on the object's position.
    /// </summary>
    static void Box(Collider box, bool trigger, float x, float y, float z)
    {
        box.isTrigger = trigger;
        box.size = new Vector3(x, y, z);
    }

    static Text Label(string name, GameObject parent) => Make(name, parent, 0f, 0f, 0f).AddComponent<Text>();

    /// <summary>
    /// Adds six children named by colour, with no components, all at the list's own position.
    /// </summary>
    static GameObject List(string name, GameObject parent)
    {
        var list = Make(name, parent, 0f, 0f, 0f);
        foreach (var colour in new[] { "Red", "Green", "Blue", "Yellow", "Black", "Magenta" })
        {
            Make(colour, list, 0f, 0f, 0f);
        }
        return list;
    }
}
