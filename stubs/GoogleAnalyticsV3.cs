// Stand-in for the Google Analytics plug-in: no analytics service here; sessions are logged.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
    public void StartSession() => EngineHost.Write("analytics session started");

    public void StopSession() => EngineHost.Write("analytics session stopped");
}
