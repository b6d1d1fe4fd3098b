/*
 * Handles the main-menu buttons. Each plays the click through the Z.ZAudioManager singleton and
 * some also show ads. Play, Next and the exit dialog's Yes leave the menu by loading a scene or
 * quitting.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuScript : MonoBehaviour
{
    public GameObject Exit_Dialog;
    public AudioClip Button_Sound;
    // Use this for initialization
    void Start()
    {

    }

    public void Play()
    {
        // LoadScene completes on a later frame, so the banner and sound below still run from this
        // scene.
        SceneManager.LoadScene("LevelSelection");
        AdManager.Instance.ShowBanner();
        PlaySound();
    }


    public void MoreApps()
    {
        PlaySound();
    }

    public void RateUs()
    {
        PlaySound();
        Application.OpenURL(GameConstants.rateUsUrl);
    }

    public void Exit()
    {
        AdManager.Instance.ShowBanner();
        Exit_Dialog.SetActive(true);
        PlaySound();
    }


    public void Settings()
    {
        PlaySound();
    }

    public void No()
    {
        AdManager.Instance.ShowInterstial();
        Exit_Dialog.SetActive(false);
        PlaySound();

    }

    public void Yes()
    {
        AdManager.Instance.Showvideo();
        // Application.Quit is ignored in the Unity Editor, so only a built player closes here.
        Application.Quit();
        PlaySound();
    }



    public void PlaySound()
    {
        Singleton<Z.ZAudioManager>.Instance.PlaySound(Button_Sound);
    }

    public void Next()
    {
        PlaySound();
        SceneManager.LoadScene("Downtown");

    }

    // Update is called once per frame
    void Update()
    {

    }
}
