/*
 * Drives the level-selection screen. Start reads the unlocked count from PlayerPrefs and hides the
 * lock overlays. The numbered button handlers record the chosen level in the static level_No.
 * Select or Next then write it under "LevelNo" and load GamePlay, where GameController reads it.
 * temp keeps the previous choice so Change_Color can restore that button's colour.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelectionScript : MonoBehaviour
{
    /// <summary>
    /// Static, so the last choice survives scene loads. It starts at 1, which Select uses if no
    /// level button was pressed.
    /// </summary>
    public static int level_No=1;
    public Image Target_Image;
    public Color Target_Color;
    public Color Simple_Color;
    /// <summary>
    /// Static default of 1, used when PlayerPrefs has no "Unlocked" key yet.
    /// </summary>
    public static int Unlocked_Level = 1;
    /// <summary>
    /// The value level_No had before the latest button press. Each handler shifts it here before
    /// overwriting, and Change_Color reads it.
    /// </summary>
    public int temp;
    public GameObject Button_Parent;
    public AudioClip Button_sound;
    public GameObject Loading;

    // Use this for initialization
    void Start()
    {
        // GameController.onNext raises this stored value after each finished level.
        Unlocked_Level = PlayerPrefs.GetInt("Unlocked", Unlocked_Level);
        
        unlock_Level();
    }

    public void _1()
    {
        // Every numbered handler follows the same steps: show a banner, play the click, move the
        // old choice into temp, then store its own number.
        AdManager.Instance.ShowBanner();
        Play_Sound();
        temp = level_No;
        level_No = 1;
        

    }

    public void _2()
    {
        AdManager.Instance.ShowBanner();
        Play_Sound();
        temp = level_No;
        level_No = 2;
        

    }

    public void _3()
    {
        AdManager.Instance.ShowBanner();
        Play_Sound();
        temp = level_No;
        level_No = 3;
       

    }


    public void _4()
    {
        AdManager.Instance.ShowBanner();
        Play_Sound();
        temp = level_No;
        level_No = 4;
        

    }


    public void _5()
    {
        AdManager.Instance.ShowBanner();
        Play_Sound();
        temp = level_No;
        level_No = 5;
    }


    public void _6()
    {
        AdManager.Instance.ShowBanner();
        Play_Sound();
        temp = level_No;
        level_No = 6;
    }


    public void _7()
    {
        AdManager.Instance.ShowBanner();
        Play_Sound();
        temp = level_No;
        level_No = 7;
    }

    public void _8()
    {
        AdManager.Instance.ShowBanner();
        Play_Sound();
        temp = level_No;
        level_No = 8;
    }


    public void _9()
    {
        AdManager.Instance.ShowBanner();
        Play_Sound();
        temp = level_No;
        level_No = 9;
    }

    public void _10()
    {
        AdManager.Instance.ShowBanner();
        Play_Sound();
        temp = level_No;
        level_No = 10;
    }

    public void Select()
    {

        // Both branches save the choice and load GamePlay. Only the second also plays the click
        // sound.
        if (level_No==1)
        {
            Loading.SetActive(true);
            PlayerPrefs.SetInt("LevelNo", level_No);
            SceneManager.LoadScene("GamePlay");
        }

        else
        {
            Loading.SetActive(true);
            Play_Sound();
            PlayerPrefs.SetInt("LevelNo", level_No);
            SceneManager.LoadScene("GamePlay");

        }
    }

    public void Change_Color()
    {
        // Button children must be in level order. With temp 2 and level_No 5, child 1 gets
        // Simple_Color and child 4 gets Target_Color.
        Button_Parent.transform.GetChild(temp-1).gameObject.GetComponent<Image>().color = Simple_Color;
        Button_Parent.transform.GetChild(level_No - 1).gameObject.GetComponent<Image>().color = Target_Color;
    }

    public void Back()
    {
        AdManager.Instance.ShowInterstial();
        SceneManager.LoadScene("MainMenu");
        // SceneManager.LoadScene finishes on a later frame, so this sound still plays after the
        // call.
        Play_Sound();
    }


    public void Next()
    {
        PlayerPrefs.SetInt("LevelNo", level_No);
        // Writes back the unlocked count as read in Start, without raising it.
        PlayerPrefs.SetInt("Unlocked", Unlocked_Level);
        Play_Sound();
        SceneManager.LoadScene("GamePlay");

    }

    public void Play_Sound()
    {
        Singleton<Z.ZAudioManager>.Instance.PlaySound(Button_sound);



    }
    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Hides child 1, the lock overlay, on the first Unlocked_Level buttons, up to the last button.
    /// </summary>
    public void unlock_Level()
    {
        // With Unlocked_Level 3 the loop touches children 0, 1 and 2. The childCount bound stops a
        // large saved value from indexing past the last button.
        for (int i = 0; i <= Unlocked_Level - 1 && i < Button_Parent.transform.childCount; i++)
        {
            Button_Parent.transform.GetChild(i).gameObject.transform.GetChild(1).gameObject.SetActive(false);
        }
    }
}
