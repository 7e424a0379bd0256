/*
 * Keeps the player's HUD values and raises static events on start, on coin pickup and on game
 * over.
 */
using UnityEngine;

public class STC_Player : MonoBehaviour {

    public static event System.Action<STC_Player> OnPlayerSpawned, OnPlayerOver;
    public static event System.Action<int, STC_Player> OnCoinsTaken;

    public int coins;
    public float speed, totalEnergy, nos;
    public bool overspeeding;

    private void Start()
    {
        OnPlayerSpawned?.Invoke(this);
    }

    public void TakeCoins(int coins)
    {
        this.coins += coins;
        // Listeners get the amount just taken, not the new total.
        OnCoinsTaken?.Invoke(coins, this);
    }

    public void GameOver()
    {
        OnPlayerOver?.Invoke(this);
    }
}
