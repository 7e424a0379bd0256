/*
 * Keeps the in-game UI in step with the current player and the saved settings. Start loads the
 * sound, fullscreen and quality state into the toggle sprites. LateUpdate copies the player's
 * coins, speed, energy and nos into the HUD each frame. Static player events switch between the
 * gameplay and game-over panels. The public methods serve as button handlers that change settings,
 * pause or reload scenes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class STC_UIManager : MonoBehaviour {

    /// <summary>
    /// Exactly one of these panels is shown at a time by the spawn and game-over handlers; Options
    /// shows or hides only the options panel.
    /// </summary>
    public GameObject gameplay, gameover, options;
    /// <summary>
    /// Every entry gets the same coin total, so one count can appear on several screens.
    /// </summary>
    public Text[] coins;
    public Text newCoins;
    public Text speed;
    public Image lowQuality, medQuality, highQuality;


    public Image overspeed;
    public Slider energy, nos;

    [Header("UI Sprites")]
    public Image soundSprite;
    public Sprite soundsONSprite, soundsOFFSprite;
    public Image fullScreenSprite;
    public Sprite fullScreenONSprite, fullScreenOFFSprite;
    public Sprite onSprite, offSprite;

    /// <summary>
    /// Static events keep a reference to this component until OnDisable removes the same three
    /// handlers.
    /// </summary>
    private void OnEnable()
    {
        STC_Player.OnPlayerSpawned += STC_Player_OnPlayerSpawned;
        STC_Player.OnPlayerOver += STC_Player_OnPlayerOver;
        STC_Player.OnCoinsTaken += STC_Player_OnCoinsTaken;
    }

    private void Start()
    {
        // The saved value is 0 or 1, and a missing key gives 1, so sound starts on.
        AudioListener.volume = PlayerPrefs.GetInt("PlayerVolume", 1);
        if (AudioListener.volume == 1)
        {
            soundSprite.sprite = soundsONSprite;
        }
        else
        {
            soundSprite.sprite = soundsOFFSprite;
        }

        if (Screen.fullScreen)
        {
            fullScreenSprite.sprite = fullScreenONSprite;
        }
        else
        {
            fullScreenSprite.sprite = fullScreenOFFSprite;
        }

        // Only levels 0 to 2 are mapped to buttons; any other level leaves the sprites as set in
        // the scene.
        switch (QualitySettings.GetQualityLevel())
        {
            case 0:
                lowQuality.sprite = onSprite;
                medQuality.sprite = offSprite;
                highQuality.sprite = offSprite;
                break;
            case 1:
                lowQuality.sprite = offSprite;
                medQuality.sprite = onSprite;
                highQuality.sprite = offSprite;
                break;
            case 2:
                lowQuality.sprite = offSprite;
                medQuality.sprite = offSprite;
                highQuality.sprite = onSprite;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Runs after every Update, so the HUD shows this frame's player values; it exits early until a
    /// manager and player exist.
    /// </summary>
    private void LateUpdate()
    {

        if (!STC_GameplayManager.Instance)
        {
            return;
        }

        STC_Player player = STC_GameplayManager.Instance.player;

        if (!player)
        {
            return;
        }

        foreach (Text coinsText in coins)
        {
            coinsText.text = player.coins.ToString();
        }
        // F0 rounds to a whole number, so 87.6 shows as 88.
        speed.text = player.speed.ToString("F0");
        energy.value = player.totalEnergy;
        nos.value = player.nos;

        if (player.overspeeding)
        {
            // Calls SetActive only when the state changes, not on every frame.
            if (!overspeed.gameObject.activeSelf)
            {
                overspeed.gameObject.SetActive(true);
            }
        }
        else
        {
            if (overspeed.gameObject.activeSelf)
            {
                overspeed.gameObject.SetActive(false);
            }
        }
    }

    void STC_Player_OnCoinsTaken(int coins, STC_Player player)
    {
        // Shows the amount from this pickup; the running total comes from LateUpdate.
        newCoins.text = coins.ToString();
    }

    void STC_Player_OnPlayerSpawned(STC_Player player)
    {
        gameplay.SetActive(true);
        gameover.SetActive(false);
        options.SetActive(false);
    }

    private void STC_Player_OnPlayerOver(STC_Player player)
    {
        gameplay.SetActive(false);
        gameover.SetActive(true);
        options.SetActive(false);
    }
    public void Options(bool pause)
    {
        options.SetActive(pause);
        // Unpausing restores the configured time scale, not a fixed 1.
        Time.timeScale = pause ? 0 : STC_Properties.Instance.timeScale;
        AudioListener.pause = pause;
    }

    public void EnableSound()
    {
        // A missing key reads as 1, as in Start, so the first toggle with nothing saved mutes.
        if (PlayerPrefs.GetInt("PlayerVolume", 1) == 0)
        {
            PlayerPrefs.SetInt("PlayerVolume", 1);
            AudioListener.volume = 1;
            soundSprite.sprite = soundsONSprite;
        }
        else
        {
            PlayerPrefs.SetInt("PlayerVolume", 0);
            AudioListener.volume = 0;
            soundSprite.sprite = soundsOFFSprite;
        }
    }

    public void EnableFullScreen()
    {
        // Unity applies a fullscreen change at the end of the frame, so the read below still
        // returns the state before the toggle.
        Screen.fullScreen = !Screen.fullScreen;

        if (!Screen.fullScreen)
        {
            fullScreenSprite.sprite = fullScreenONSprite;
        }
        else
        {
            fullScreenSprite.sprite = fullScreenOFFSprite;
        }
    }

    public void MainMenu()
    {
        // Build index 0 is the menu scene this button opens.
        SceneManager.LoadScene(0);
    }

    public void RestartGame()
    {
        // Reloading the active scene resets every object in it.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void LowGraphics()
    {
        // Each graphics method sets one level and lights only its own button, as Start does.
        QualitySettings.SetQualityLevel(0);
        lowQuality.sprite = onSprite;
        medQuality.sprite = offSprite;
        highQuality.sprite = offSprite;
    }

    public void MedGraphics()
    {
        QualitySettings.SetQualityLevel(1);
        lowQuality.sprite = offSprite;
        medQuality.sprite = onSprite;
        highQuality.sprite = offSprite;
    }

    public void HighGraphics()
    {
        QualitySettings.SetQualityLevel(2);
        lowQuality.sprite = offSprite;
        medQuality.sprite = offSprite;
        highQuality.sprite = onSprite;
    }
    private void OnDisable()
    {
        STC_Player.OnPlayerSpawned -= STC_Player_OnPlayerSpawned;
        STC_Player.OnPlayerOver -= STC_Player_OnPlayerOver;
        STC_Player.OnCoinsTaken -= STC_Player_OnCoinsTaken;
    }
}
