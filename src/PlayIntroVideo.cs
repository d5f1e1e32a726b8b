using UnityEngine;
using UnityEngine.SceneManagement;// need this row if new unity version

public class PlayIntroVideo : MonoBehaviour
{

	// Use this for initialization
	void Start () 
    {
        // The scene is loaded from the completion callback, so the game scene only starts after
        // the video ends.
        VideoPlayer.PlayIntroVideo(OnIntroVideoPlayEnd);	
	}

    void OnIntroVideoPlayEnd()
    {
        SceneManager.LoadScene("Game");
    }
}
