/*
 * Shows the detail panel for the hero AHeros.upgradeHerosInt (1-based) and lets a rewarded ad
 * raise the tier in use. StartHeros draws the sprite, stars and descriptions for the tier stored
 * in heros_lvl_update. It hides the upgrade button at tier 3, when no earned tier in heros_lvl_max
 * is unused, or when the level is locked. LevelUp shows the ad while z is 3. A finished ad calls
 * Upgrade, which raises the digit by one, saves it, redraws this panel and flags the hero grid
 * through AHeros.redraw.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class AHeros_Uprade : MonoBehaviour {

	public Image herosImage;
	public Image levelImage;
	public Text levelHeros;
	public Text descriptionText;

	public Image star1;
	public Image star2;
	public Image star3;

	public Sprite yellowStar;
	public Sprite whiteStar;

	public Text upgradeMax;

	public Sprite[] levelSprite = new Sprite[12];

	public Sprite point_interrogation;

	public ArrayLayout herosSprites;

    private string herosLvlMaxString;
    /// <summary>
    /// Upgrade edits this copy, so StartHeros must load it first; both of its branches do.
    /// </summary>
    private string herosLvlUpdateString;

	public GameObject buttonUpgrade;

	private int current_lvl;

	public GameObject buttonQuit;
	public GameObject buttonQuit2;
	public GameObject buttonUp;

	public Animator anim;

	private GameObject spawn_panel;
	private GameObject canvas;

    public GameObject five_star_panel;
    public GameObject facebook_panel;

    /// <summary>
    /// LevelUp shows the ad only while this is 3 and otherwise spawns five_star_panel.
    /// </summary>
    public int z = 3;

	// Use this for initialization
	void Start () {

        StartHeros();
        canvas = GameObject.Find("Canvas");

    }

	public void GoDestroy(){
		anim.SetTrigger("destroy");
	}
		

    public void Destroy(){
        Destroy(gameObject);
    }

    void StartHeros(){

        int upgradeHerosInt = AHeros.upgradeHerosInt;

        herosLvlMaxString = PlayerPrefs.GetString("heros_lvl_max");

		if(PlayerPrefs.GetString("lvl_unblock").Substring(upgradeHerosInt-1, 1) == "1"){

			levelImage.sprite = levelSprite[upgradeHerosInt-1];


			herosLvlUpdateString = PlayerPrefs.GetString("heros_lvl_update");
			int current_lvl = int.Parse(herosLvlUpdateString.Substring(upgradeHerosInt-1, 1));
		
			herosImage.sprite = herosSprites.rows[upgradeHerosInt-1].row[current_lvl];

			// Tier n lists this hero's first n descriptions, one per line; for example tier 2
			// joins entries 0 and 1.
			switch(current_lvl){
				case 0:
					star1.sprite = whiteStar;
					star2.sprite = whiteStar;
					star3.sprite = whiteStar;
					descriptionText.text = "NO UPGRADE";
					break;
				case 1:
					star1.sprite = yellowStar;
					star2.sprite = whiteStar;
					star3.sprite = whiteStar;
					descriptionText.text =  ZDataBase.heros_description[upgradeHerosInt - 1, current_lvl-1];
					break;
				case 2:
					star1.sprite = yellowStar;
					star2.sprite = yellowStar;
					star3.sprite = whiteStar;
					descriptionText.text = ZDataBase.heros_description[upgradeHerosInt - 1, current_lvl-2] + "\n" + ZDataBase.heros_description[upgradeHerosInt - 1, current_lvl-1];
					break;
				case 3:
					star1.sprite = yellowStar;
					star2.sprite = yellowStar;
					star3.sprite = yellowStar;
					descriptionText.text = ZDataBase.heros_description[upgradeHerosInt - 1, current_lvl-3] + "\n" + ZDataBase.heros_description[upgradeHerosInt - 1, current_lvl-2] + "\n" + ZDataBase.heros_description[upgradeHerosInt - 1, current_lvl-1];
					break;
			}

			if(int.Parse(herosLvlUpdateString.Substring(upgradeHerosInt-1, 1)) == 3){
				buttonUpgrade.SetActive(false);
				upgradeMax.text = "LEVEL MAX";
			}else if(int.Parse(herosLvlMaxString.Substring(upgradeHerosInt-1, 1)) - int.Parse(herosLvlUpdateString.Substring(upgradeHerosInt-1, 1)) < 1){
				buttonUpgrade.SetActive(false);

				int lvl_update_temp = int.Parse(PlayerPrefs.GetString("heros_lvl_update").Substring(upgradeHerosInt-1, 1));
				upgradeMax.text = "SCORE OF "  + ZDataBase.score_unblock_heros[upgradeHerosInt - 1, lvl_update_temp] + " REQUIRED" ;

			}
		}else{

			levelImage.sprite = point_interrogation;

			herosLvlUpdateString = PlayerPrefs.GetString("heros_lvl_update");

			herosImage.sprite = point_interrogation;

			star1.sprite = whiteStar;
			star2.sprite = whiteStar;
			star3.sprite = whiteStar;
			descriptionText.text = "NO UPGRADE";

            // Hero 11 gets its own text while locked.
            if(upgradeHerosInt == 11){
                descriptionText.text = "I SAID, DEBROUILLE TOI !";
            }

			buttonUpgrade.SetActive(false);
			upgradeMax.text = "NOT UNLOCKED";

		}

		levelHeros.text = upgradeHerosInt.ToString();

    }

	public void InAppPurchaise(){

	}

	public void LevelUp(){
        if(z == 3){
            ShowRewardedAd();
        }else{
            Instant(five_star_panel);
        }
	}
		
    // Builds the ad and shows it
    public void ShowRewardedAd()
    {
        
        
        // Check if UnityAds ready before calling Show method:
        if (Advertisement.IsReady("rewardedVideo"))
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleShowResult;

            Advertisement.Show("rewardedVideo", options);

            // The buttons are hidden only once the ad is shown, so nothing changes while it is not
            // ready; HandleShowResult restores them.
            ButtonDesactive();

        }
        
    }

		
    void HandleShowResult (ShowResult result)
    {
        switch (result)
        {
            	

            // Only a finished ad upgrades; skipped and failed ads just restore the buttons.
            case ShowResult.Finished:
				Upgrade();
                ButtonActive();
                break;
            case ShowResult.Skipped:
                
                ButtonActive();
                break;
            case ShowResult.Failed:
            
                ButtonActive();
                break;
        }
    }

	void Upgrade(){

		print(herosLvlUpdateString);

		int upgradeHerosInt = AHeros.upgradeHerosInt;
		// Upgrade checks no limit itself and relies on StartHeros hiding the button at tier 3 or
		// when nothing earned is unused; for example digit 1 becomes 2 at index upgradeHerosInt
		// minus one, with the other digits unchanged.
		int lvl_temp_update = int.Parse(herosLvlUpdateString.Substring(upgradeHerosInt-1, 1));

		herosLvlUpdateString = herosLvlUpdateString.Remove(upgradeHerosInt-1, 1);
		herosLvlUpdateString = herosLvlUpdateString.Insert(upgradeHerosInt-1, (lvl_temp_update+1).ToString());		

		print(herosLvlUpdateString);
		PlayerPrefs.SetString("heros_lvl_update", herosLvlUpdateString);
        // Redraws this panel from the saved value, and AHeros.redraw asks the hero list to redraw
        // as well.
        StartHeros();


		AHeros.redraw = 1;

        ///check new arrow si besoin

        AMenu.CheckArrow();


	}

	void ButtonActive(){

		buttonUp.SetActive(true);

		buttonQuit.SetActive(true);
		buttonQuit2.SetActive(true);

	}

	void ButtonDesactive(){

		buttonUp.SetActive(false);

		buttonQuit.SetActive(false);
		buttonQuit2.SetActive(false);

	}

	void Instant(GameObject panel){

		// With worldPositionStays false the panel keeps its own layout under the Canvas; canvas is
		// found in Start, after StartHeros.
		spawn_panel = Instantiate(panel);
		spawn_panel.transform.SetParent(canvas.transform, false);

	}

}
