using UnityEngine;

/// <summary>
/// Raises the tile speed a step on each score, up to a cap, until the game stops.
/// </summary>
public class DifficultyManager : MonoBehaviour
{
    public static DifficultyManager Instance;
    public float step = 4f;
    public float maxSpeed = 600f;
    bool stopped;

    void Awake()
    {
        if (Instance == null)
            Instance = this;
    }

    public void UpgradeSpeed()
    {
        if (!stopped && TilesManager.speed < maxSpeed)
            TilesManager.speed = Mathf.Min(TilesManager.speed + step, maxSpeed);
    }

    public void Stop()
    {
        stopped = true;
    }
}
