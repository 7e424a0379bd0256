using UnityEngine;

public class STC_Properties : MonoBehaviour {

    public static STC_Properties Instance;
    // The time scale that the game runs at, restored when it is unpaused.
    public float timeScale = 1;

    private void Awake()
    {
        Instance = this;
    }
}
