/*
 * Runs the game's UI code outside a real game: BuildScene loads build index 1, adds the
 * properties, gameplay and UI scripts to one object and fills each public field of STC_UIManager
 * with a fresh part. Main then plays frames until a player exists, gives it HUD values and presses
 * each UI action in turn, printing panels, HUD, settings and active scene after every press.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Program {

    // Builds the game scene (build index 1) as the engine would, with blank sprites as art.
    public static STC_UIManager BuildScene()
    {
        // Loading sends OnDisable to every live script and empties the script list, so a second
        // build starts fresh.
        SceneManager.LoadScene(1);
        GameObject scene = new GameObject();
        scene.AddComponent<STC_Properties>();
        scene.AddComponent<STC_GameplayManager>();
        STC_UIManager ui = scene.AddComponent<STC_UIManager>();
        // Wires each field as the scene would; sprites are named after their field.
        foreach (FieldInfo field in typeof(STC_UIManager).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            // Arrays get their own case because Activator.CreateInstance cannot build an array
            // type; two coin texts are read from it.
            object part = field.FieldType == typeof(Text[]) ? new[] { new Text(), new Text() } : Activator.CreateInstance(field.FieldType);
            if (part is Component component)
            {
                component.gameObject = new GameObject();
            }
            if (part is Sprite sprite)
            {
                // Which sprite an Image shows is identified later by this name.
                sprite.name = field.Name;
            }
            // Fields are set only after AddComponent has already sent Awake and OnEnable, so they
            // are filled for Start and later calls only.
            field.SetValue(ui, part);
        }
        return ui;
    }

    static void Main()
    {
        Console.WriteLine("Version " + STC_Version.version);
        STC_UIManager ui = BuildScene();
        // The player is made in the gameplay manager's Start, and PlayFrame rereads its list, so
        // the player also starts in that first frame.
        while (!STC_GameplayManager.Instance.player)
        {
            MonoBehaviour.PlayFrame();
        }
        STC_Player player = STC_GameplayManager.Instance.player;
        player.speed = 87.6f;
        player.totalEnergy = 0.8f;
        player.nos = 0.5f;
        player.overspeeding = true;

        void Press(string button, Action press)
        {
            press();
            // Playing a frame lets per-frame refreshes run and lets Screen.fullScreen report a
            // switch before printing.
            MonoBehaviour.PlayFrame();
            Console.WriteLine($"{button}: panels {ui.gameplay.activeSelf}/{ui.gameover.activeSelf}/{ui.options.activeSelf}"
                + $" coins {ui.coins[0].text}/{ui.coins[1].text} +{ui.newCoins.text} speed {ui.speed.text} energy {ui.energy.value}"
                + $" nos {ui.nos.value} overspeed {ui.overspeed.gameObject.activeSelf}, {ui.soundSprite.sprite.name} {AudioListener.volume}"
                + $", {ui.fullScreenSprite.sprite.name} {Screen.fullScreen}, quality {QualitySettings.GetQualityLevel()} {ui.lowQuality.sprite.name}"
                + $"/{ui.medQuality.sprite.name}/{ui.highQuality.sprite.name}, time {Time.timeScale} paused {AudioListener.pause}"
                + $", scene {SceneManager.GetActiveScene().buildIndex}");
        }
        Press("TakeCoins(5)", () => player.TakeCoins(5));
        Press("Options(true)", () => ui.Options(true));
        Press("Options(false)", () => ui.Options(false));
        Press("EnableSound", ui.EnableSound);
        Press("EnableFullScreen", ui.EnableFullScreen);
        Press("LowGraphics", ui.LowGraphics);
        Press("MedGraphics", ui.MedGraphics);
        Press("HighGraphics", ui.HighGraphics);
        Press("GameOver", player.GameOver);
        Press("RestartGame", ui.RestartGame);
        Press("MainMenu", ui.MainMenu);
    }
}
