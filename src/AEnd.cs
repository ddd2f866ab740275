/*
 * Shows the end-of-level results panel and updates saved progress. Start takes the multiplayer
 * path when ZGameManager.level_played is above 12, which only shows a match result. Otherwise it
 * takes the solo path: Display computes the points and may save a record, score_anim fills the
 * texts, and two coroutines wait briefly and then update the earned hero tier and the unlocked
 * levels. Progress lives in PlayerPrefs strings: "scoreN" as "SSSS.PPPP", and "heros_lvl_max" and
 * "lvl_unblock" with one character per level, indexed by AMenu.levelInt minus one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Analytics;

public class AEnd : MonoBehaviour {

	public Text record_points;
	public Text score;
	public Text points;
	public Text record_score;
	public Text level_number_text;
	public Text record_text;
	public Text RECORD_text;
	/// <summary>
	/// Indexed by AMenu.levelInt minus one, so levels 1 to 12 use entries 0 to 11.
	/// </summary>
	public Sprite[] levelSprite = new Sprite[12];
	public Image levelImage;

	public Animator anim;


    public Sprite panel_violet;
    public Sprite panel_rouge;
    public Sprite panel_noir;

    public Sprite croix_violet;
    public Sprite croix_rouge;
    public Sprite croix_noir;

    public Image croix_image;
    public Image panel_image;
    public Image play_image;

    public Color rouge;
    public Color violet;
    public Color noir;

    public Text nombre;

    private float i;
    /// <summary>
    /// Points for this run from AlgoPoint; set in Display before score_anim and SetPlayerPref read
    /// it.
    /// </summary>
    private int score_int;


	void Start () {

		if(ZGameManager.level_played > 12){
			DisplayMulti();
		}else{
			Display();
			StartCoroutine(CheckIfHerosUnlock());      //check si des héros on été débloqué
			StartCoroutine(CheckIfLevelUnlock());     //check si des levels on été débloqué
			score_anim();
		}
	}



	void Display(){

        int level = AMenu.levelInt;

        // Level 10 and up take the violet set, 7 to 9 the noir set, 4 to 6 the rouge set, and 1 to
        // 3 keep their existing sprites and colours; for example level 8 takes the noir sprites.
        if (level > 9){

			panel_image.sprite = panel_violet;
			croix_image.sprite = croix_violet;

			record_points.color = violet;
            points.color = violet;
            record_score.color = violet;
            score.color = violet;
            play_image.color = violet;
            record_text.color = violet;
            level_number_text.color = violet;

        }else if(level > 6){

			panel_image.sprite = panel_noir;
			croix_image.sprite = croix_noir;

			record_points.color = noir;
			points.color = noir;
			record_score.color = noir;
			score.color = noir;
			play_image.color = noir;
			record_text.color = noir;
			level_number_text.color = noir;

        }else if(level > 3){

			panel_image.sprite = panel_rouge;
			croix_image.sprite = croix_rouge;

			record_points.color = rouge;
			points.color = rouge;
			record_score.color = rouge;
			score.color = rouge;
			play_image.color = rouge;
			record_text.color = rouge;
			level_number_text.color = rouge;
        }

        levelImage.sprite = levelSprite[AMenu.levelInt-1];
        level_number_text.text = AMenu.levelInt.ToString();

        // Must be set before SetPlayerPref, which saves it as the points part.
        score_int = AlgoPoint();


        // Only a strictly higher score replaces the record, and it then saves this run's points
        // even if the stored points were higher; a tie keeps the old entry. The stored value must
        // already have the SSSS.PPPP form.
        if(ZGameManager.score_level > CheckBestScore()){
            SetPlayerPref();
        }

    }

	/// <summary>
	/// Uses the same colour tiers as Display, but saves nothing and checks no unlock.
	/// </summary>
	void DisplayMulti(){

		int level = AMenu.levelInt;

		if (level > 9){

			panel_image.sprite = panel_violet;
			croix_image.sprite = croix_violet;

			record_points.color = violet;
			points.color = violet;
			record_score.color = violet;
			score.color = violet;
			play_image.color = violet;
			record_text.color = violet;
			level_number_text.color = violet;

		}else if(level > 6){

			panel_image.sprite = panel_noir;
			croix_image.sprite = croix_noir;

			record_points.color = noir;
			points.color = noir;
			record_score.color = noir;
			score.color = noir;
			play_image.color = noir;
			record_text.color = noir;
			level_number_text.color = noir;

		}else if(level > 3){

			panel_image.sprite = panel_rouge;
			croix_image.sprite = croix_rouge;

			record_points.color = rouge;
			points.color = rouge;
			record_score.color = rouge;
			score.color = rouge;
			play_image.color = rouge;
			record_text.color = rouge;
			level_number_text.color = rouge;
		}

		levelImage.sprite = levelSprite[AMenu.levelInt-1];
		level_number_text.text = AMenu.levelInt.ToString();


		points.text = "MULTI";
		RECORD_text.text = "";

		// Here score_level carries the match result: 0 a draw, 1 a win, 2 a loss; any other value
		// leaves score and record_points unchanged.
		switch(ZGameManager.score_level){

			case 0:
				score.text = "EGALITÉ";
				record_points.text = "C'est très serré ...";
				break;
			case 1:
				score.text = "L'adversaire perd !";
				record_points.text = "Tu as GAGNÉ !";
				break;
			case 2:
				score.text = "L'adversaire gagne !";
				record_points.text = "Tu as PERDU !";
				break;

		}


	}

    /// <summary>
    /// Example: on level 1 with "0042.0305" stored, a score of 50 gives score_int 363 (50 × 7.265
    /// rounded), so Display saves "0050.0363" and these texts show 363 points, a record of 363
    /// points, score 50 and record score 50.
    /// </summary>
    public void score_anim(){

        nombre.text = score_int + " points";
        record_points.text = "Record : " + CheckBestPoints().ToString() + " points";
        score.text = "SCORE : " + ZGameManager.score_level.ToString();
        record_score.text = CheckBestScore().ToString();

    }

	IEnumerator CheckIfHerosUnlock(){

		yield return new WaitForSeconds(Time.deltaTime);
		// This level's digit in heros_lvl_max is the highest hero tier earned, 0 to 3; the string
		// must reach index AMenu.levelInt minus one.
		int level_heros = int.Parse(PlayerPrefs.GetString("heros_lvl_max").Substring(AMenu.levelInt-1, 1));

		// This local shadows the score Text field; here it holds the level score.
		int score = ZGameManager.score_level;

		string level_heros_maj = PlayerPrefs.GetString("heros_lvl_max");


		// From the current tier the cascade climbs one step for each further threshold in
		// ZDataBase.score_unblock_heros that the score reaches; for example tier 0 with a score
		// past thresholds 0 and 1 but not 2 becomes "2". Tier 3 matches no case, and the string is
		// written back unchanged.
		switch(level_heros){

			case 0:	
				if(score >= ZDataBase.score_unblock_heros[AMenu.levelInt-1, 0]){

					// Remove then Insert swaps one character in place, keeping the length and
					// every other level's digit.
					level_heros_maj = level_heros_maj.Remove(AMenu.levelInt-1, 1);
					level_heros_maj = level_heros_maj.Insert(AMenu.levelInt-1, "1");

					if(score >= ZDataBase.score_unblock_heros[AMenu.levelInt-1, 1]){

						level_heros_maj = level_heros_maj.Remove(AMenu.levelInt-1, 1);
						level_heros_maj = level_heros_maj.Insert(AMenu.levelInt-1, "2");

						if(score >= ZDataBase.score_unblock_heros[AMenu.levelInt-1, 2]){

							level_heros_maj = level_heros_maj.Remove(AMenu.levelInt-1, 1);
							level_heros_maj = level_heros_maj.Insert(AMenu.levelInt-1, "3");

						}
					}
				}
				break;
			case 1:
				if(score >= ZDataBase.score_unblock_heros[AMenu.levelInt-1, 1]){

					level_heros_maj = level_heros_maj.Remove(AMenu.levelInt-1, 1);
					level_heros_maj = level_heros_maj.Insert(AMenu.levelInt-1, "2");
					if(score >= ZDataBase.score_unblock_heros[AMenu.levelInt-1, 2]){

						level_heros_maj = level_heros_maj.Remove(AMenu.levelInt-1, 1);
						level_heros_maj = level_heros_maj.Insert(AMenu.levelInt-1, "3");
					}
				}
				break;
			case 2:
				if(score >= ZDataBase.score_unblock_heros[AMenu.levelInt-1, 2]){

					level_heros_maj = level_heros_maj.Remove(AMenu.levelInt-1, 1);
					level_heros_maj = level_heros_maj.Insert(AMenu.levelInt-1, "3");
				}
				break;
		}


		PlayerPrefs.SetString("heros_lvl_max",  level_heros_maj);
		print((PlayerPrefs.GetString("heros_lvl_max")));


	}



	IEnumerator CheckIfLevelUnlock(){

		yield return new WaitForSeconds(Time.deltaTime);

		// Requires all twelve scoreN values to exist in SSSS.PPPP form.
		int total_points = 0;
		for(int k=0; k<12; k++){
			string points_temps = PlayerPrefs.GetString("score" + (k+1) + "");
			// Each "scoreN" value has the form "SSSS.PPPP", so the points run from character 5 to
			// the end, for example "0042.0305" gives 305 and "0400.13200" gives 13200.
			string points_suite = points_temps.Substring(5);
			total_points += int.Parse(points_suite);
		}
		PlayerPrefs.SetInt("total_points_update", total_points);
		PlayerPrefs.SetInt("total_points_max", (PlayerPrefs.GetInt("total_points_update") + PlayerPrefs.GetInt("points_video")));

		int[] score_to_unlock = ZDataBase.score_to_reach;
		string unlock = PlayerPrefs.GetString("lvl_unblock");

		// Walks indices 11 down to 1, so level 1 at index 0 is never changed here. A level unlocks
		// when the total reaches score_to_reach[k] and its flag is still "0", so each level's
		// event is sent only on the run that unlocks it.
		for(int k=11; k>0; k--){
			if(PlayerPrefs.GetInt("total_points_max") >= score_to_unlock[k] && unlock.Substring(k, 1) == "0"){

				unlock = unlock.Remove(k, 1);
				unlock = unlock.Insert(k, "1");

				Analytics.CustomEvent("Levels_Max", new Dictionary<string, object>{{"levels", k+1}});
				print(k+1);

			}
		}

		PlayerPrefs.SetString("lvl_unblock", unlock);

		GameObject text_points_menu = GameObject.Find("TotalPoints1");
		// A TotalPoints1 object with a Text component must exist in the loaded scene.
		text_points_menu.GetComponent<Text>().text = PlayerPrefs.GetInt("total_points_max").ToString();

	}


	/// <summary>
	/// Saves "SSSS.PPPP" for the current level, with both parts zero-padded to four digits and
	/// longer points kept whole, for example score 42 and points 305 give "0042.0305".
	/// </summary>
	void SetPlayerPref(){

		int score_tempo = ZGameManager.score_level;
		int point_tempo = score_int;

		string score_pref = "";
		string point_pref = "";

		// A score of five or more digits matches no case and leaves the string empty.
		switch(score_tempo.ToString().Length){
			case 1:
				score_pref = "000" + score_tempo.ToString();
				break;
			case 2:
				score_pref = "00" + score_tempo.ToString();
				break;
			case 3:
				score_pref = "0" + score_tempo.ToString();
				break;
			case 4:
				score_pref = score_tempo.ToString();
				break;
		}

		switch(point_tempo.ToString().Length){
			case 1:
				point_pref = "000" + point_tempo.ToString();
				break;
			case 2:
				point_pref = "00" + point_tempo.ToString();
				break;
			case 3:
				point_pref = "0" + point_tempo.ToString();
				break;
			default:
				point_pref = point_tempo.ToString();
				break;
		}

		// The dot must stay at index 4 for CheckBestScore and CheckBestPoints to split the value,
		// which holds while the score has at most four digits.
		PlayerPrefs.SetString("score" + AMenu.levelInt.ToString(), score_pref + "." + point_pref);

	}

	int CheckBestPoints(){

		string points_string = PlayerPrefs.GetString("score" + AMenu.levelInt);
		string points_suite = points_string.Substring(5);

		return int.Parse(points_suite);

	}

	int CheckBestScore(){		

		string score_string = PlayerPrefs.GetString("score" + AMenu.levelInt);
		string score_suite = score_string.Substring(0, 4);

		return int.Parse(score_suite);

	}
		
	/// <summary>
	/// Levels 1, 9 and 10 round a scaled score, level 4 truncates the fifth power of the score
	/// divided by 6×10^11, and the others multiply exactly. For example, a level 4 score of 1000
	/// gives 10^15 / (6×10^11) ≈ 1666.7, which is cast to 1666.
	/// </summary>
	int AlgoPoint(){

		int level = AMenu.levelInt;

		switch(level){

			case 1:
				return(Mathf.RoundToInt(ZGameManager.score_level*7.265f));
			case 2:
				return(Mathf.RoundToInt(ZGameManager.score_level*33));
			case 3:
				return(Mathf.RoundToInt(ZGameManager.score_level*80));
			case 4:
				return((int)(Mathf.Pow(ZGameManager.score_level, 5)/(6*Mathf.Pow(10, 11))));
			case 5:
				return(ZGameManager.score_level*60);
			case 6:
				return(ZGameManager.score_level*18);
			case 7:
				return(ZGameManager.score_level*8);
			case 8:
				return(ZGameManager.score_level*29);
			case 9:
				return(Mathf.RoundToInt((ZGameManager.score_level * 0.48f)));
			case 10:
				return(Mathf.RoundToInt((ZGameManager.score_level * 7.5f)));
			case 11:
				return(ZGameManager.score_level * 15);
			case 12:
				return(ZGameManager.score_level);

			default:
				return(ZGameManager.score_level);
		}


	}

	public void RePlay(){
		SceneManager.LoadScene(ZGameManager.level_played);
	}

	public void Destroy(){
		Destroy(gameObject);
	}

	public void GoDestroy(){
		// Only sets the animator trigger; Destroy removes the object at once.
		anim.SetTrigger("destroy");
	}
		
}
