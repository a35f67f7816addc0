/*
 * Drives the scene host through play and checks several things: pointer input moving the player,
 * enemies closing in, enemy crashes raising the score, the start-up text and colour palette, and
 * menu buttons and death setting Animator flags.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
    static GameObject[] Tagged(string tag) => GameObject.FindGameObjectsWithTag(tag);

    [Fact]
    public void Pointer_MovesPlayer_EnemiesChase_CrashIntoScore()
    {
        Scene.Load();
        var enemies = Tagged("Enemy");
        Scene.Command("mouse 0 0 50");
        // The enemies start 4 units from the origin, so being under 3.8 after 50 frames means both
        // moved toward the player.
        Assert.All(enemies, e => Assert.True(System.Numerics.Vector3.Distance(e.transform.position, default) < 3.8f));
        enemies[0].GetComponent<SpriteRenderer>().color = new(1, 0, 0);
        // Both enemies are put on one spot far from the player, so on the next frame they collide
        // only with each other. The explosion should then take the red of enemies[0].
        enemies[1].transform.position = enemies[0].transform.position = new(9, 9, 0);
        Assert.Contains("'2'", Scene.Command("mouse 0 0 1"));
        Assert.Equal(new Color(1, 0, 0), Tagged("Explosion")[0].GetComponent<ParticleSystem>().main.startColor);
        Assert.Contains("Player(4,2)", Scene.Command("mouse 4 2 100"));
        // A touch at the origin pulls the player back from (4,2).
        Assert.Contains("Player(0,0)", Scene.Command("touch 0 0 100"));
        Scene.Command("ClearScore");
        // The reply is read after a first clear has already run.
        Assert.Contains("'Highscore:2'", Scene.Command("ClearScore"));
    }

    [Fact]
    public void Start_ShowsVersion_PaintsPalette()
    {
        var gc = Scene.Load();
        var gui = Tagged("GUI_Color");
        Assert.Contains($"'Gallalia Selvefen - V{Application.version}'", Scene.Command(""));
        var painted = new[] { gui[0].GetComponent<TMPro.TMP_Text>().faceColor, gui[3].GetComponent<UnityEngine.UI.Image>().color,
            Tagged("Trail")[0].GetComponent<ParticleSystem>().main.startColor };
        // Each painted element gets the game colour scaled by 0.3.
        Assert.All(painted, c => Assert.Equal(gc.GetGameColor() * 0.3f, c));
        Color.RGBToHSV(gc.GetGameColor(), out float h, out float s, out float v);
        // The background is the game colour with its saturation halved.
        Assert.Equal(Color.HSVToRGB(h, s / 2, v), Camera.main.backgroundColor);
    }

    [Fact]
    public void Buttons_AndDeath_DriveAnimator()
    {
        Scene.Load();
        // This enemy is one unit below the player, close enough to reach it within 50 frames and
        // set IsDead.
        Tagged("Enemy")[0].transform.position = new(0, -1, 0);
        Assert.Contains("[IsDead, True]", Scene.Command("mouse 0 0 50"));
        Assert.Contains("[IsDead, False] [StartGame, True]", Scene.Command("PlayGame"));
        Assert.Contains("[OpenAbout, True]", Scene.Command("ToggleAbout"));
        Assert.Contains("[ReturnTrigger, True]", Scene.Command("ReturnMenu"));
        Assert.Contains("isMuted=True", Scene.Command("ToggleMute"));
    }
}
