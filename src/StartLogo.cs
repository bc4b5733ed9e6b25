/*
 * Plays a bundled intro video full screen in landscape, skippable by input, then loads the scene
 * at build index 1.
 */
using UnityEngine;
using System.Collections;

public class StartLogo : MonoBehaviour {
    void PlayVideo(string videoPath)
    {
        StartCoroutine(PlayVideoCoroutine(videoPath));
    }

    IEnumerator PlayVideoCoroutine(string videoPath)
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        // Waits briefly so the orientation change applies before playback starts.
        yield return new WaitForSeconds(0.1f);
        yield return new WaitForEndOfFrame();
        Handheld.PlayFullScreenMovie(videoPath, Color.black, FullScreenMovieControlMode.CancelOnInput);
        yield return new WaitForEndOfFrame();
        // Runs once playback has ended or been cancelled.
        Application.LoadLevel(1);
    }

    // Use this for initialization
    void Start () {
        PlayVideo("Release.mp4");
	}
	
}
