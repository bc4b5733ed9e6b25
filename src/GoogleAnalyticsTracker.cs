/*
 * Keeps its object alive across scene loads, starting an analytics session at startup and stopping
 * it when the application quits.
 */
using UnityEngine;

using Random = UnityEngine.Random;

public class GoogleAnalyticsTracker : MonoBehaviour
{
    public GoogleAnalyticsV3 googleAnalytics;

    // Use this for initialization
    private void Start()
    {
        DontDestroyOnLoad(this.gameObject);

        googleAnalytics.StartSession();
    }

    private void OnApplicationQuit()
    {
        googleAnalytics.StopSession();
    }
}
