/*
 * Sets itself as Instance at Awake and creates the player on a new object at Start.
 */
using UnityEngine;

public class STC_GameplayManager : MonoBehaviour {

    public static STC_GameplayManager Instance;
    public STC_Player player;

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        player = new GameObject().AddComponent<STC_Player>();
    }
}
