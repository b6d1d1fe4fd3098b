/*
 * Runs one gameplay scene for the level number stored in PlayerPrefs under "LevelNo". Start
 * enables that level's objects, moves the player to its spawn point, sets the ammo and shows the
 * intro text. Each frame Update refreshes the ammo label and checks the level's win rule against
 * the shared kill count Damage.EnemyDied and against fail flags read from other scripts.
 * LateUpdate fails the level when ammo runs out before the kill target. Win and fail both go
 * through delayed coroutines that show a panel and freeze time, guarded by the LC, LF and FB
 * flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
    public GameObject Player;
    public GameObject[] PlayerPosition;
    public GameObject LevelStart;
    public GameObject LevelStartText;
    public GameObject LevelComplete;
    public GameObject LevelFailed;
    public GameObject LevelPause;
    public Animator Prisoner;
    public GameObject Level5;
    public GameObject Level6;
    public GameObject Level7;
    public GameObject[] Levels;
    public GameObject ZoomImage;
    /// <summary>
    /// Toggled by OnZoomIn and copied into ZoomImage's active state, so it should start matching
    /// that object's initial state.
    /// </summary>
    public bool ZoomBool;
    /// <summary>
    /// Ammo total for the current level, set once in Start and shown as the right side of the "left
    /// / total" label.
    /// </summary>
    public int Bulletes;
    public int LevelNo;
    public GameObject WpBehaviour;
    public GameObject Bullets;

    /// <summary>
    /// Set true as soon as the failure coroutine starts, and from then on blocks every win check.
    /// </summary>
    private bool LF;
    /// <summary>
    /// Set true as soon as the completion coroutine starts. It blocks every fail check, and the win
    /// check on levels 1, 3, 5, 7 and 9.
    /// </summary>
    private bool LC;
    public GameObject FeedBack;
    /// <summary>
    /// True from Start until WaitForFeedBack begins. On levels 2, 4, 6, 8 and 10 it is the guard
    /// that keeps the win coroutines from starting again on later frames.
    /// </summary>
    private bool FB;
public GameObject mine;
public GameObject Ragdoll;
    /// <summary>
    /// Hides the intro panel after 5 seconds of scaled time. LevelStartFalse does the same
    /// immediately from a button.
    /// </summary>
    IEnumerator Wait()
    {

        yield return new WaitForSeconds(5);
        LevelStart.SetActive(false);
    }

    IEnumerator WaitForFeedBack()
    {

        // StartCoroutine runs the body up to its first yield at once, so FB is already false
        // before the next Update checks it.
        FB = false;
        yield return new WaitForSeconds(2);
        FeedBack.SetActive(true);
        AdManager.Instance.ShowBanner();
    }


    IEnumerator WaitForLevelFailed()
    {
        // LF is set before the wait so win checks stay blocked during the 2-second delay before
        // the panel appears.
        LF = true;
        yield return new WaitForSeconds(2);
        LevelFailed.SetActive(true);
        // Freezing time also stalls any WaitForSeconds still pending. Each level branch of Start
        // sets the scale back to 1.
        Time.timeScale = 0;



    }


    IEnumerator WaitForLevelComplete()
    {

        // The ad is requested at once, before the delay, and LC is set before the yield so the
        // fail checks stop in the same frame.
        AdManager.Instance.ShowInterstial();
        LC = true;
        yield return new WaitForSeconds(2);
        LevelComplete.SetActive(true);
        Time.timeScale = 0;




    }

    /// <summary>
    /// Started only for level 5. After 2 seconds it activates the M1, M2 and M3 objects held by
    /// Level5Controller.
    /// </summary>
    IEnumerator WaitForLevel5()
    {

        yield return new WaitForSeconds(2f);
        Level5.GetComponent<Level5Controller>().M1.SetActive(true);
        Level5.GetComponent<Level5Controller>().M2.SetActive(true);
        Level5.GetComponent<Level5Controller>().M3.SetActive(true);



    }

    void Start()
{
FB = true;
       // GetInt returns 0 when the key is missing, and no branch below matches 0, so no level,
       // player or intro would be activated.
       LevelNo = PlayerPrefs.GetInt("LevelNo");

       // Level 1 uses array slot 1 and level 2 uses slot 0. From level 3 on, the slot is LevelNo -
       // 1 in both Levels and PlayerPosition.
       if (LevelNo == 1)
       {
           // The starting ammo is written to the weapon and mirrored in Bulletes, so the label
           // first reads, for example, "5 / 5".
           WpBehaviour.GetComponent<WeaponBehavior>().bulletsLeft = 5;
           Bulletes = 5;
           // Time.timeScale is global and survives scene loads, so it is reset here in case a
           // previous run ended frozen.
           Time.timeScale = 1;
           // EnemyDied is static and also survives scene reloads, so every level zeroes it before
           // counting kills.
           Damage.EnemyDied = 0;
           Levels[1].SetActive(true);
           Player.SetActive(true);
           Player.transform.position = PlayerPosition[1].transform.position;
           Player.transform.rotation = PlayerPosition[1].transform.rotation;
           LevelStart.SetActive(true);
           // The intro text goes into the first child of LevelStartText, which must carry a Text
           // component.
           LevelStartText.transform.GetChild(0).gameObject.transform.GetComponent<Text>().text = "Level 1\n Kill Sucide Bomber\n Befor he Ran Away in Boat";
           StartCoroutine("Wait");



       }



       if (LevelNo == 2)
       {
           WpBehaviour.GetComponent<WeaponBehavior>().bulletsLeft = 5;
           Bulletes = 5;
           Time.timeScale = 1;
           // Clears the static mine flag left over from an earlier run, because Update fails level
           // 2 whenever this flag is true.
           explosionn.isMineExplosion = false;
           Damage.EnemyDied = 0;
           Levels[0].SetActive(true);
           Prisoner.SetBool("Level", true);
           Player.SetActive(true);
           Player.transform.position = PlayerPosition[0].transform.position;
           Player.transform.rotation = PlayerPosition[0].transform.rotation;
           LevelStart.SetActive(true);
           LevelStartText.transform.GetChild(0).gameObject.transform.GetComponent<Text>().text = "Level 2\n Kill Sucide Bomber";
           StartCoroutine("Wait");
       }



       if (LevelNo == 3)
       {
           WpBehaviour.GetComponent<WeaponBehavior>().bulletsLeft = 5;
           Bulletes = 5;
           Time.timeScale = 1;
           // Levels 3 and 8 both fail on this static flag, so each of them clears it here.
           explosionnLevel3.isMineExploded = false;
           Damage.EnemyDied = 0;
           Levels[2].SetActive(true);
           Prisoner.SetBool("Level", true);
           Player.SetActive(true);
           Player.transform.position = PlayerPosition[2].transform.position;
           Player.transform.rotation = PlayerPosition[2].transform.rotation;
           LevelStart.SetActive(true);
           LevelStartText.transform.GetChild(0).gameObject.transform.GetComponent<Text>().text = "Level 3\n Kill 2 Sucide Bombers \n Before they reach Museum";
           StartCoroutine("Wait");
       }
       if (LevelNo == 4)
       {
           WpBehaviour.GetComponent<WeaponBehavior>().bulletsLeft = 10;
           Bulletes = 10;
           Time.timeScale = 1;
           // Resets the static level-4 hit counter held in WeaponEffects.
           WeaponEffects.hitedL4 = 0;
           Damage.EnemyDied = 0;
           Levels[3].SetActive(true);
           Player.SetActive(true);
           Player.transform.position = PlayerPosition[3].transform.position;
           Player.transform.rotation = PlayerPosition[3].transform.rotation;
           LevelStart.SetActive(true);
           LevelStartText.transform.GetChild(0).gameObject.transform.GetComponent<Text>().text = "Level 4\n Kill 4 Sucide Planners\n on the Roof";
           StartCoroutine("Wait");

       }

       if (LevelNo == 5)
       {
           WpBehaviour.GetComponent<WeaponBehavior>().bulletsLeft = 10;
           Bulletes = 10;
           Time.timeScale = 1;
           Damage.EnemyDied = 0;
           Levels[4].SetActive(true);
           Player.SetActive(true);
           Player.transform.position = PlayerPosition[4].transform.position;
           Player.transform.rotation = PlayerPosition[4].transform.rotation;
           LevelStart.SetActive(true);
           LevelStartText.transform.GetChild(0).gameObject.transform.GetComponent<Text>().text = "Level 5\n Kill 4 Spys\n on Different buildings";
           StartCoroutine("Wait");
           // Both coroutines run side by side: the M objects appear at 2 seconds and the intro
           // hides at 5 seconds.
           StartCoroutine("WaitForLevel5");
       }


       if (LevelNo == 6)
       {
           WpBehaviour.GetComponent<WeaponBehavior>().bulletsLeft = 3;
           Bulletes = 3;
           Time.timeScale = 1;
           Damage.EnemyDied = 0;
           Levels[5].SetActive(true);
           Player.SetActive(true);
           Player.transform.position = PlayerPosition[5].transform.position;
           Player.transform.rotation = PlayerPosition[5].transform.rotation;
           LevelStart.SetActive(true);
           LevelStartText.transform.GetChild(0).gameObject.transform.GetComponent<Text>().text = "Level 6\nKill the bomber \n In the Car";
           StartCoroutine("Wait");
       }




       if (LevelNo == 7)
       {
           WpBehaviour.GetComponent<WeaponBehavior>().bulletsLeft = 5;
           Bulletes = 5;
           Time.timeScale = 1;
           Damage.EnemyDied = 0;
           Levels[6].SetActive(true);
           Player.SetActive(true);
           Player.transform.position = PlayerPosition[6].transform.position;
           Player.transform.rotation = PlayerPosition[6].transform.rotation;
           LevelStart.SetActive(true);
           LevelStartText.transform.GetChild(0).gameObject.transform.GetComponent<Text>().text = "Level 7\n Kill 2 Bombers \n on 2 Diffrent Cars";
           StartCoroutine("Wait");
       }


       if (LevelNo == 8)
       {
           WpBehaviour.GetComponent<WeaponBehavior>().bulletsLeft = 2;
           Bulletes = 2;
           Time.timeScale = 1;
           explosionnLevel3.isMineExploded = false;
           Damage.EnemyDied = 0;
           Levels[7].SetActive(true);
           Player.SetActive(true);
           Player.transform.position = PlayerPosition[7].transform.position;
           Player.transform.rotation = PlayerPosition[7].transform.rotation;
           LevelStart.SetActive(true);
           LevelStartText.transform.GetChild(0).gameObject.transform.GetComponent<Text>().text = "Level 8\nKill the Sucide Bomber";
           StartCoroutine("Wait");

       }

       if (LevelNo == 9)
       {
           WpBehaviour.GetComponent<WeaponBehavior>().bulletsLeft = 3;
           Bulletes = 3;
           Time.timeScale = 1;
           Damage.EnemyDied = 0;
           Levels[8].SetActive(true);
           Player.SetActive(true);
           Player.transform.position = PlayerPosition[8].transform.position;
           Player.transform.rotation = PlayerPosition[8].transform.rotation;
           LevelStart.SetActive(true);
           LevelStartText.transform.GetChild(0).gameObject.transform.GetComponent<Text>().text = "Level 9\n Kill the Sucide bomber \n on the Glider";
           StartCoroutine("Wait");

       }


       if (LevelNo == 10)
       {
           WpBehaviour.GetComponent<WeaponBehavior>().bulletsLeft = 6;
           Bulletes = 6;
           Time.timeScale = 1;
           Damage.EnemyDied = 0;
           Levels[9].SetActive(true);
           Player.SetActive(true);
           Player.transform.position = PlayerPosition[9].transform.position;
           Player.transform.rotation = PlayerPosition[9].transform.rotation;
           LevelStart.SetActive(true);
           LevelStartText.transform.GetChild(0).gameObject.transform.GetComponent<Text>().text = "Level 10\nKill 3 Terrorist\nand save Civilians";
           StartCoroutine("Wait");
       }

	}
	
    int bulletsLeft;
	/// <summary>
	/// Win checks run every frame, so each level's condition is guarded by LF, and by LC or FB, to
	/// avoid restarting the coroutines.
	/// </summary>
	void Update () {

      // bulletsLeft is cached here and read in LateUpdate, so the out-of-ammo check sees this
      // frame's bullet count.
      bulletsLeft = WpBehaviour.GetComponent<WeaponBehavior>().bulletsLeft;




       if (LevelNo == 1)
       {

           // The label reads bullets left over the level total, so 3 of 5 shows "3 / 5".
           Bullets.transform.GetChild(0).gameObject.transform.GetComponent<Text>().text = "" + bulletsLeft + " / " + Bulletes;


           // The checks use ==, so each level completes only while the kill count equals its
           // target exactly. Level 1's target is one kill.
           if ( Damage.EnemyDied == 1 && LF == false && LC == false)
           {
               StartCoroutine("WaitForLevelComplete");
           }
       }



       if (LevelNo == 2)
       {

           Bullets.transform.GetChild(0).gameObject.transform.GetComponent<Text>().text = "" + bulletsLeft + " / " + Bulletes;

           // The mine flag is set by the explosionn script. It stops failing the level only once
           // completion has started.
           if (explosionn.isMineExplosion == true && LC == false)
           {
               StartCoroutine("WaitForLevelFailed");
           }
           // The completion and feedback coroutines start together. After 2 seconds both the
           // complete panel and the feedback panel with a banner appear.
           if ( Damage.EnemyDied == 1 && LF == false && FB==true)
           {
               StartCoroutine("WaitForLevelComplete");



               StartCoroutine("WaitForFeedBack");
           }
       }

       if (LevelNo == 3)
       {

           Bullets.transform.GetChild(0).gameObject.transform.GetComponent<Text>().text = "" + bulletsLeft + " / " + Bulletes;

           // Level 3 needs two kills, and the shared mine flag checked below fails it.
           if ( Damage.EnemyDied == 2 && LF == false && LC == false)
           {


               StartCoroutine("WaitForLevelComplete");


           }

           if (explosionnLevel3.isMineExploded == true && LC == false)
           {
               StartCoroutine("WaitForLevelFailed");
           }
       }

       if (LevelNo == 4)
       {
           Bullets.transform.GetChild(0).gameObject.transform.GetComponent<Text>().text = "" + bulletsLeft + " / " + Bulletes;

           // Level 4 needs four kills.
           if ( Damage.EnemyDied == 4 && LF == false && FB == true)
           {
               StartCoroutine("WaitForLevelComplete");
               StartCoroutine("WaitForFeedBack");
           }



       }



       if (LevelNo == 5)
       {
           Bullets.transform.GetChild(0).gameObject.transform.GetComponent<Text>().text = "" + bulletsLeft + " / " + Bulletes;

           if ( Damage.EnemyDied == 4 && LF == false && LC == false)
           {
               StartCoroutine("WaitForLevelComplete");

           }
       }



       if (LevelNo == 6)
       {
           Bullets.transform.GetChild(0).gameObject.transform.GetComponent<Text>().text = "" + bulletsLeft + " / " + Bulletes;

           if ( Damage.EnemyDied == 1 && LF == false && FB == true)
           {
               StartCoroutine("WaitForLevelComplete");
               StartCoroutine("WaitForFeedBack");
           }


           // Level 6 fails once Level6Controller's trigger volume has set isTrigger.
           if (Level6.GetComponent<Level6Controller>().isTrigger == true && LC == false)
           {
               StartCoroutine("WaitForLevelFailed");
           }
       }



       if (LevelNo == 7)
       {
           Bullets.transform.GetChild(0).gameObject.transform.GetComponent<Text>().text = "" + bulletsLeft + " / " + Bulletes;

           if ( Damage.EnemyDied == 2 && LF == false && LC == false)
           {
               StartCoroutine("WaitForLevelComplete");

           }

           // Level 7 fails from the flag that Level7Controller's trigger sets.
           if (Level7.GetComponent<Level7Controller>().isLevelFail == true && LC == false)
           {
               StartCoroutine("WaitForLevelFailed");
           }


       }



       if (LevelNo == 8)
       {
           Bullets.transform.GetChild(0).gameObject.transform.GetComponent<Text>().text = "" + bulletsLeft + " / " + Bulletes;

           if ( Damage.EnemyDied == 1 && LF == false && FB == true)
           {
               StartCoroutine("WaitForLevelComplete");
               StartCoroutine("WaitForFeedBack");


           }

           // Level 8 reuses the level-3 mine flag, which Start clears for both levels.
           if (explosionnLevel3.isMineExploded == true && LC == false)
           {
               StartCoroutine("WaitForLevelFailed");
           }
       }


       if (LevelNo == 9)
       {
           Bullets.transform.GetChild(0).gameObject.transform.GetComponent<Text>().text = "" + bulletsLeft + " / " + Bulletes;
           if ( Damage.EnemyDied == 1 && LF == false && LC == false)
           {
               StartCoroutine("WaitForLevelComplete");

           }
       }


       if(LevelNo==10)
       {
           Bullets.transform.GetChild(0).gameObject.transform.GetComponent<Text>().text= "" +bulletsLeft+" / "+Bulletes;

           // Level 10 needs three kills.
           if(Damage.EnemyDied == 3 && LF == false && FB == true)
           {
               StartCoroutine("WaitForLevelComplete");

               StartCoroutine("WaitForFeedBack");

           }

       }
    }


   /// <summary>
   /// Runs after every Update of the frame, so it sees the bulletsLeft copied in Update and any LC
   /// set by this frame's win check. A level fails when ammo is at or below 0 and the kills are
   /// below its target. For example, on level 4, with 0 bullets and 3 kills the failure starts;
   /// with 4 kills the inner check does not match.
   /// </summary>
   void LateUpdate()
    { 
      if (LevelNo == 1 && bulletsLeft <= 0 && LC == false)
       {


           if ( Damage.EnemyDied == 0)
           {

               StartCoroutine("WaitForLevelFailed");
           }
       }


       if (LevelNo == 2 && bulletsLeft <= 0 && LC == false)
       {


           if ( Damage.EnemyDied == 0)
           {

               StartCoroutine("WaitForLevelFailed");
           }
       }


       if (LevelNo == 3 && bulletsLeft <= 0 && LC == false)
       {


           // Level 3's target is 2, so only 0 or 1 kills fail it here.
           if ( Damage.EnemyDied == 0 || Damage.EnemyDied==1 )
           {

               StartCoroutine("WaitForLevelFailed");
           }
       }

       if (LevelNo == 4 && bulletsLeft <= 0 && LC == false)
       {


           // These four values are every kill count below level 4's target of 4. Level 5 below
           // uses the same list.
           if ( Damage.EnemyDied == 0 || Damage.EnemyDied ==1 || Damage.EnemyDied == 2 || Damage.EnemyDied == 3)
           {

               StartCoroutine("WaitForLevelFailed");
           }
       }
        if (LevelNo == 5 && bulletsLeft <= 0 && LC == false)
       {

           if ( Damage.EnemyDied== 0 || Damage.EnemyDied == 1 || Damage.EnemyDied == 2 || Damage.EnemyDied == 3)
           {

               StartCoroutine("WaitForLevelFailed");
           }
       }
      if (LevelNo == 6 && bulletsLeft <= 0 && LC == false)
       {


           if ( Damage.EnemyDied == 0)
           {

               StartCoroutine("WaitForLevelFailed");
           }
       }
       if (LevelNo == 7 && bulletsLeft <= 0 && LC == false)
       {


           if ( Damage.EnemyDied ==0 || Damage.EnemyDied ==1)
           {

               StartCoroutine("WaitForLevelFailed");
           }
       }

     
       if (LevelNo == 8 && bulletsLeft <= 0 && LC == false)
       {


           if ( Damage.EnemyDied == 0)
           {

               StartCoroutine("WaitForLevelFailed");
           }
       }


       if (LevelNo == 9 && bulletsLeft <= 0 && LC == false)
       {


           if (Damage.EnemyDied == 0)
           {

               StartCoroutine("WaitForLevelFailed");
           }
       }
       if(LevelNo==10 && bulletsLeft<=0 && LC == false)
       {
           // Every kill count below level 10's target of 3.
           if( Damage.EnemyDied == 0 || Damage.EnemyDied == 1 || Damage.EnemyDied == 2)
           {
               StartCoroutine("WaitForLevelFailed");
           }
       }
    }
    public void onNext()
    {
       // Stores the higher of the saved unlock count (1 if none) and the next level. Finishing
       // level 3 with 2 saved stores 4; with 7 saved it keeps 7.
       PlayerPrefs.SetInt("Unlocked", Mathf.Max(PlayerPrefs.GetInt("Unlocked", 1), LevelNo + 1));
        SceneManager.LoadScene("LevelSelection");
    }

    public void onPause()
    {
       // Shows a video ad, then freezes time. onResume hides the panel and sets the scale back to
       // 1.
       AdManager.Instance.Showvideo();
       LevelPause.SetActive(true);
       Time.timeScale = 0;
    }

    public void onResume()
    {
        LevelPause.SetActive(false);
        Time.timeScale = 1;

    }

    public void Home()
    {
     AdManager.Instance.ShowInterstial();
       SceneManager.LoadScene("MainMenu");
    }
  
    public void Restart()
    {

       // Reloading GamePlay makes Start read the same LevelNo again and reset the ammo, the static
       // counters and the time scale.
       SceneManager.LoadScene("GamePlay");
     
     }

    public void OnZoomIn()
    {
        ZoomBool = !ZoomBool;
        ZoomImage.SetActive(ZoomBool);
    }

    public void RateUs()
    {
        Application.OpenURL(GameConstants.rateUsUrl);
    }

    public void LevelStartFalse()
    {
        LevelStart.SetActive(false);
    }

    public void Later()
    {
        // Dismisses the feedback panel that WaitForFeedBack opened, showing an interstitial first.
        AdManager.Instance.ShowInterstial();
        FeedBack.SetActive(false);
    }
}
