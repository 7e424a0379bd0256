/*
 * Checks the UI manager: each test builds a scene with Program.BuildScene and plays one frame so
 * Start runs and the player exists, then drives the player or the UI and reads back panels, HUD
 * texts and settings. Volume, saved prefs, screen and quality level are static and survive
 * BuildScene, so a second Play within a test checks that the rebuilt UI reads them back.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static UnityEngine.MonoBehaviour;

public class UITests {

    static STC_UIManager Play()
    {
        STC_UIManager ui = Program.BuildScene();
        PlayFrame();
        return ui;
    }

    [Fact]
    public void Hud()
    {
        STC_UIManager ui = Play();
        STC_Player player = STC_GameplayManager.Instance.player;
        // Without a player the frame must leave the speed text at its old 0, though the player's
        // values changed.
        STC_GameplayManager.Instance.player = null;
        player.coins = 7;
        player.speed = 87.6f;
        player.totalEnergy = 0.8f;
        player.nos = 0.5f;
        PlayFrame();
        Assert.Equal("0", ui.speed.text);
        STC_GameplayManager.Instance.player = player;
        PlayFrame();
        // Speed 87.6 shows rounded as 88, and both coin texts show the total.
        Assert.Equal("7 7 88 0.8 0.5 False", $"{ui.coins[0].text} {ui.coins[1].text} {ui.speed.text} {ui.energy.value} {ui.nos.value} {ui.overspeed.gameObject.activeSelf}");
        player.overspeeding = true;
        PlayFrame();
        Assert.True(ui.overspeed.gameObject.activeSelf);
    }

    [Fact]
    public void Panels()
    {
        STC_UIManager ui = Play();
        string panels() => $"{ui.gameplay.activeSelf} {ui.gameover.activeSelf} {ui.options.activeSelf}";
        Assert.Equal("True False False", panels());
        STC_Player player = STC_GameplayManager.Instance.player;
        player.TakeCoins(5);
        player.TakeCoins(3);
        // newCoins shows the latest pickup, 3, while the total is 5 + 3 = 8.
        Assert.Equal("3 8", $"{ui.newCoins.text} {player.coins}");
        player.GameOver();
        Assert.Equal("False True False", panels());
    }

    [Fact]
    public void Pause()
    {
        STC_UIManager ui = Play();
        string paused() => $"{ui.options.activeSelf} {Time.timeScale} {AudioListener.pause}";
        ui.Options(true);
        Assert.Equal("True 0 True", paused());
        STC_Properties.Instance.timeScale = 0.5f;
        // Closing options restores the time scale held in STC_Properties, here 0.5, not 1.
        ui.Options(false);
        Assert.Equal("False 0.5 False", paused());
    }

    [Fact]
    public void Sound()
    {
        STC_UIManager ui = Play();
        ui.EnableSound();
        Assert.Equal("0 soundsOFFSprite 0", $"{AudioListener.volume} {ui.soundSprite.sprite.name} {PlayerPrefs.GetInt("PlayerVolume", 1)}");
        // The rebuilt UI must show the off sprite for the sound the first EnableSound turned off.
        ui = Play();
        Assert.Same(ui.soundsOFFSprite, ui.soundSprite.sprite);
        ui.EnableSound();
        Assert.Equal("1 soundsONSprite", $"{AudioListener.volume} {ui.soundSprite.sprite.name}");
    }

    [Fact]
    public void FullScreen()
    {
        STC_UIManager ui = Play();
        ui.EnableFullScreen();
        // Screen.fullScreen reports a switch only after a frame ends, so one is played first.
        PlayFrame();
        Assert.Equal("fullScreenONSprite True", $"{ui.fullScreenSprite.sprite.name} {Screen.fullScreen}");
        ui = Play();
        Assert.Same(ui.fullScreenONSprite, ui.fullScreenSprite.sprite);
        ui.EnableFullScreen();
        Assert.Same(ui.fullScreenOFFSprite, ui.fullScreenSprite.sprite);
    }

    [Fact]
    public void Graphics()
    {
        STC_UIManager ui = Play();
        string marks() => $"{QualitySettings.GetQualityLevel()} {ui.lowQuality.sprite?.name} {ui.medQuality.sprite?.name} {ui.highQuality.sprite?.name}";
        ui.HighGraphics();
        Assert.Equal("2 offSprite offSprite onSprite", marks());
        ui = Play();
        Assert.Equal("2 offSprite offSprite onSprite", marks());
        ui.MedGraphics();
        Assert.Equal("1 offSprite onSprite offSprite", marks());
        ui.LowGraphics();
        Assert.Equal("0 onSprite offSprite offSprite", marks());
        QualitySettings.SetQualityLevel(3);
        ui = Play();
        // At quality level 3 none of the three images gets a sprite, so each ?. gives an empty
        // name.
        Assert.Equal("3   ", marks());
    }

    [Fact]
    public void Scenes()
    {
        STC_UIManager ui = Play();
        STC_Player player = STC_GameplayManager.Instance.player;
        ui.RestartGame();
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        player.TakeCoins(3);
        player.GameOver();
        // After RestartGame the old UI no longer reacts to this player's events.
        Assert.Equal("False ", $"{ui.gameover.activeSelf} {ui.newCoins.text}");
        ui.MainMenu();
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }
}
