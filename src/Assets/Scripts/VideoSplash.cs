/*
 * Plays a full-screen movie on start that any input can cancel, then loads the main menu scene.
 */
using UnityEngine;

public class VideoSplash : MonoBehaviour
{

    void Start()
    {
        Handheld.PlayFullScreenMovie("GSS.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
        Application.LoadLevel("Main Menu");

    }
    void Update()
    {        
    }
}
