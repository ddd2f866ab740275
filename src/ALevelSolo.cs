/*
 * Fills a solo-mode level panel for AMenu.levelInt and tints it by level range. It then reads
 * saved PlayerPrefs strings to show either the level's picture, hero image, description and best
 * score, or a locked view that names the points needed and hides the play button. Play loads the
 * scene whose build index equals the level number, and GoDestroy and Destroy close the panel the
 * same way the multiplayer panel does.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ALevelSolo : MonoBehaviour {

	public Text record;
	public Text description;
	public Text record_text;
	public Sprite[] levelSprite = new Sprite[12];
	public Sprite point_interogation;
	public Image herosImage;
	public Image levelImage;

	public Image panel_image;
	public Image croix_image;
	public Image play_image;
	public Sprite panel_rouge, panel_violet, panel_noir;
	public Sprite croix_rouge, croix_violet, croix_noir;
	public Color rouge, violet, noir;
	public GameObject play_button;


	/// <summary>
	/// Indexed first by level minus one, then by the hero upgrade digit read from heros_lvl_update.
	/// </summary>
	public ArrayLayout herosSprites;
	private string herosLvlUpdateString;

	public Animator anim;




	void Start () {
		CheckLevel();
	}

    public void GoDestroy()
    {
        anim.SetTrigger("destroy");
    }

    public void Destroy()
    {
        Destroy(gameObject);
    }






    private void CheckLevel()
	{
		int level = AMenu.levelInt;
		// Same ranges as the multiplayer panel, so levels 1 to 3 keep the prefab's colours.
		if (level > 9)
		{
			// ici les niveaux violets
			panel_image.sprite = panel_violet;
			croix_image.sprite = croix_violet;
			description.color = violet;
			record.color = violet;
			record_text.color = violet;
			play_image.color = violet;

		}
		else if (level > 6)
		{
			// ici les niveaux noirs
			panel_image.sprite = panel_noir;
			croix_image.sprite = croix_noir;
			description.color = noir;
			record.color = noir;
			record_text.color = noir;
			play_image.color = noir;

		}
		else if (level > 3)
		{
			// ici les niveaux rouges
			panel_image.sprite = panel_rouge;
			croix_image.sprite = croix_rouge;
			description.color = rouge;
			record.color = rouge;
			record_text.color = rouge;
			play_image.color = rouge;
		}

		// lvl_unblock holds one flag character per level, and level n reads index n - 1, so level
		// 1 checks the first character.
		if (PlayerPrefs.GetString ("lvl_unblock").Substring((level - 1),1) == "1") {
			levelImage.sprite = levelSprite [level - 1];

			herosLvlUpdateString = PlayerPrefs.GetString ("heros_lvl_update");
			// heros_lvl_update holds one digit per level, and that digit picks the column in
			// herosSprites, so a "2" for level 4 shows rows[3].row[2].
			int updateActuelle = int.Parse (herosLvlUpdateString.Substring ((level - 1), 1));
			herosImage.sprite = herosSprites.rows [level - 1].row [updateActuelle];

			description.text = ZDataBase.level_solo_description [level - 1];
			string score_string = PlayerPrefs.GetString ("score" + AMenu.levelInt.ToString ());
			// The first four characters of the score entry are the record, and parsing then
			// printing drops leading zeros, so "0042" shows 42.
			record.text = int.Parse(score_string.Substring (0, 4)).ToString();
		} else {
			levelImage.sprite = point_interogation;
			herosImage.sprite = point_interogation;

			// score_to_reach is indexed like the other per-level tables, by level minus one.
			description.text = "TOU DIDN'T UNLOCKED THIS LEVEL ! \n MAKE A TOTAL OF <b>" + ZDataBase.score_to_reach[level - 1] + "</b> POINTS TO UNLOCK IT." ;
			description.fontSize = 49;
			description.alignment = TextAnchor.MiddleCenter;
			play_button.SetActive (false);

			record.text = "0";
		}
	}


	public void Play()
	{
		SceneManager.LoadScene(AMenu.levelInt);
		ZGameManager.level_played = AMenu.levelInt;
	}



}
