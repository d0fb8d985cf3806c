using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads the example's scene anew, with the scripts' statics as a new game has them, and drives
// it with the example's own input lines.
public abstract class SceneTest
{
    protected const string Play = "CanvasOnOff.PlayerSelectionMenuOff CanvasOnOff.GameMenuOn Death.StartGame GameEngine.ResumeGame";
    protected const string Resume = "GameEngine.ResumeGame GameEngine.SetActive GameEngine.PistolWork";

    protected SceneTest()
    {
        Gold.gold = 0;
        Deaths.DeathNumber = 0;
        Death.PlayerIsDead = true;
        GameEngine.Pause = true;
        PistolFire.Work = false;
        SkinCSMiddle.index = 0;
        EyesCSMiddle.index = 0;
        PlayerMovoment.crouch = Vector3.zero;
        Engine.Reset();
        Program.BuildScene();
    }

    protected static void Run(string line)
    {
        Program.Run(line);
    }

    protected static string Header() => Program.Show().Split('\n')[0];

    // The line that the example prints for the object, or null when it is not shown.
    protected static string Shown(string name)
    {
        return Program.Show().Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.StartsWith(name + " ("));
    }

    protected static string[] ShownIn(string name)
    {
        var list = Find(name);
        return Enumerable.Range(0, list.childCount).Select(list.GetChild).Where(c => c.gameObject.activeSelf).Select(c => c.gameObject.name).ToArray();
    }

    protected static Transform Find(string name) => Engine.Scene.First(o => o.name == name).transform;

    // Takes both coins, walks back into the shop and buys the pistol.
    protected static void BuyPistol()
    {
        Run(Play);
        Run("150 Vertical=1");
        Run("40 Vertical=-1");
        Run("Action");
    }
}
