using UnityEngine;

using UnityEngine.SceneManagement;
using UnityEngine.UI;//library to include UI in the script


public class ApplicationController : MonoBehaviour {
    public int FrameRate;
    public int avgFrameRate;
    public int fr = 0;
    public Text display_Text;
    public Slider Slider;

    // Start is called before the first frame update
    void Start() {
        // FIRSTTIMEOPENING is also read and cleared by ButtonPress.Start, so whichever Start runs
        // first sees the first-launch branch and the other sees the saved branch.
        if (PlayerPrefs.GetInt("FIRSTTIMEOPENING", 1) == 1) {
            Debug.Log("First Time Opening");
            PlayerPrefs.SetInt("FIRSTTIMEOPENING", 0);
            fr = 0;
            PlayerPrefs.SetInt("fr", fr);
            Slider.value = 0;
        } else {
            Debug.Log("NOT First Time Opening");
            fr = PlayerPrefs.GetInt("fr", fr); //make these statements since after ad is watched doesn't reload but only goes back to where it left
            if (fr == 0) {
                Slider.value = 0;
            } else {
                Slider.value = 1;
            }
        }
        FrameRate = 60;
    }

    void Update() {

        // Each frame the target is set to the display refresh rate, which replaces the FrameRate
        // value set in Start.
        Application.targetFrameRate = Screen.currentResolution.refreshRate;
        if (fr == 1) {
            // This is the average over the whole session, frames since launch divided by seconds
            // since launch, not the current rate. For example 3000 frames in 50 seconds shows 60
            // FPS.
            avgFrameRate = (int)(Time.frameCount / Time.time);
            display_Text.text = avgFrameRate.ToString() + " FPS";
        }else {
            display_Text.text = "";
        }


    }

    /// <summary>
    /// The button handlers store the choice at once so the FPS display setting survives a restart.
    /// </summary>
    public void fron() {
        fr = 1;
        PlayerPrefs.SetInt("fr", fr);
    }

    public void froff() {
        fr = 0;
        PlayerPrefs.SetInt("fr", fr);
    }

}
