/*
 * Fills a level-detail panel for multiplayer mode from the static level number in AMenu.levelInt,
 * and lets the player start that level or close the panel. Start sets a multiplayer gate and a
 * highest playable level, then CheckLevel tints the panel by level range. CheckLevel also chooses
 * the text, the picture and whether the play button stays visible. GoDestroy fires the animator's
 * "destroy" trigger, Destroy removes the panel object, and Play loads the multiplayer scene, whose
 * build index sits MAX_LEVEL above the level number.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ALevelMulti : MonoBehaviour {


	/// <summary>
	/// Sizes the sprite array and is the scene-index offset in Play, so level 3 loads scene 15.
	/// </summary>
	const int MAX_LEVEL = 12;

	public Text description;

	public Text level_integer;

	public Image levelImage;


	public Sprite point_interrogation;
	/// <summary>
	/// Indexed by level minus one, so level 1 uses element 0.
	/// </summary>
	public Sprite[] levelSprite = new Sprite[MAX_LEVEL];

	public GameObject play_button;

	public Animator anim;


	private bool acess_multi; 
	/// <summary>
	/// Levels above this value show the under-construction text; Start sets it to 5.
	/// </summary>
	private int level_max;

	public Image panel_image;
	public Image croix_image;
	public Image play_image;
	public Sprite panel_rouge, panel_violet, panel_noir;
	public Sprite croix_rouge, croix_violet, croix_noir;
	public Color rouge, violet, noir;


	void Start () {
		acess_multi = true;
		level_max = 5; 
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
		// Tinting by range: 10 and above is violet, 7 to 9 black and 4 to 6 red, while levels 1 to
		// 3 match no branch and keep the sprites and colours set on the prefab.
		if (level > 9)
		{
			panel_image.sprite = panel_violet;         
			croix_image.sprite = croix_violet;         
			description.color = violet;
			play_image.color = violet;
			level_integer.color = violet;
		}
		else if (level > 6)
		{
			panel_image.sprite = panel_noir;
			croix_image.sprite = croix_noir;
			description.color = noir;
			play_image.color = noir;
			level_integer.color = noir;
		}
		else if (level > 3)
		{
			panel_image.sprite = panel_rouge;
			croix_image.sprite = croix_rouge;
			description.color = rouge;
			play_image.color = rouge;
			level_integer.color = rouge;
		}

        // With level_max at 5, only levels 1 to 5 reach the detailed branches; higher levels get
        // the under-construction text and a "?" number.
        if (acess_multi == true && AMenu.levelInt <= level_max)
        {
            if (AMenu.levelInt == MAX_LEVEL)
            {
                description.text = "DOESN'T EXIST IN MULTI MODE ... SORRY !"; 
                levelImage.sprite = levelSprite[AMenu.levelInt - 1];
                description.fontSize = 49;
                description.alignment = TextAnchor.MiddleCenter;
                play_button.SetActive(false);
            }
            else if (PlayerPrefs.GetString("lvl_unblock").Substring(AMenu.levelInt, 1) == "1")
            {
                description.text = ZDataBase.level_multi_description[AMenu.levelInt - 1];
                levelImage.sprite = levelSprite[AMenu.levelInt - 1];
            }
            else
            {
                description.fontSize = 49;
                description.alignment = TextAnchor.MiddleCenter;
                play_button.SetActive(false);
                levelImage.sprite = point_interrogation;
                // The hint names levelInt + 1, so level 2 prints "UNLOCK LEVEL 3", which is the
                // same index as the flag read above.
                description.text = "YOU DIDN'T UNLOCKED THIS LEVEL ! \n UNLOCK LEVEL <b>" + (AMenu.levelInt + 1) + "</b> IN SOLO MODE TO PLAY HERE.";
            }

            level_integer.text = AMenu.levelInt.ToString();

        }
        else
        {
            description.fontSize = 49;
            description.alignment = TextAnchor.MiddleCenter;
            play_button.SetActive(false);
            levelImage.sprite = point_interrogation;
            description.text = "UNDER CONSTRUCTION ...";
            level_integer.text = "?";

        }


    }


	public void Play()
	{
		// Multiplayer scenes sit at build index level + MAX_LEVEL, and level_played records that
		// same index.
		SceneManager.LoadScene(AMenu.levelInt + MAX_LEVEL);
		ZGameManager.level_played = AMenu.levelInt + MAX_LEVEL;
	}




}
