/*
 * Draws the hero grid from three PlayerPrefs strings with one digit per level: lvl_unblock for
 * unlocked levels, heros_lvl_max for the hero tier earned and heros_lvl_update for the tier in
 * use. Clicking a hero stores its number in the static upgradeHerosInt and spawns the upgrade
 * panel under the Canvas. That panel reads the static and sets redraw so that Update redraws this
 * grid.
 */
using UnityEngine;
using UnityEngine.UI;

public class AHeros : MonoBehaviour {

    public Image[] herosImage = new Image[12];
    public GameObject[] upgradeArrow = new GameObject[12];

    public GameObject upgrade_heros_panel;

    private GameObject spawn_panel;
    private GameObject canvas;

    /// <summary>
    /// A 1-based hero number parsed from the clicked button's name, so a button named "5" selects
    /// index 4.
    /// </summary>
    public static int upgradeHerosInt;

    private string herosLvlMaxString;
    private string herosLvlUpdateString;

    public ArrayLayout herosSprites;
    public ArrayLayoutImage starsArray;
    public Sprite yellowStar;
    public Sprite whiteStar;

    public Sprite point_interogationImage;

    public Animator anim;

    public static int redraw;

    // Use this for initialization
    void Start () {

        CheckHeros();
        canvas = GameObject.Find("Canvas");

	}

	/// <summary>
	/// Another panel sets the static redraw to ask for a redraw; it is reset once this instance
	/// has redrawn.
	/// </summary>
	void Update(){

		if(redraw > 0){
			CheckHeros();
			redraw = 0;
		}

	}

	public void GoDestroy(){
		anim.SetTrigger("destroy");
	}
		

    public void Destroy(){
        Destroy(gameObject);
    }

    public void CheckHeros(){

		herosLvlUpdateString = PlayerPrefs.GetString("heros_lvl_update");
        herosLvlMaxString = PlayerPrefs.GetString("heros_lvl_max");

		// The arrays and the other two strings must be at least as long as heros_lvl_update.
		for(int k=0; k<herosLvlUpdateString.Length; k++){
			int lvl_update = int.Parse(herosLvlUpdateString.Substring(k, 1));

			if(PlayerPrefs.GetString("lvl_unblock").Substring(k, 1) == "1"){
				herosImage[k].sprite = herosSprites.rows[k].row[lvl_update];

				// The arrow shows while an earned tier is still unused, for example max 2 with
				// update 1.
				if(int.Parse(herosLvlMaxString.Substring(k, 1)) - int.Parse(herosLvlUpdateString.Substring(k, 1)) > 0){
					upgradeArrow[k].SetActive(true);
				}else{
					upgradeArrow[k].SetActive(false);
				}

				// Tier n shows n yellow stars followed by white ones; a digit above 3 leaves the
				// stars as they were.
				switch(lvl_update){
					case 0:
						starsArray.rows[k].row[0].sprite = whiteStar;
						starsArray.rows[k].row[1].sprite = whiteStar;
						starsArray.rows[k].row[2].sprite = whiteStar;
						break;
					case 1:
						starsArray.rows[k].row[0].sprite = yellowStar;
						starsArray.rows[k].row[1].sprite = whiteStar;
						starsArray.rows[k].row[2].sprite = whiteStar;
						break;
					case 2:
						starsArray.rows[k].row[0].sprite = yellowStar;
						starsArray.rows[k].row[1].sprite = yellowStar;
						starsArray.rows[k].row[2].sprite = whiteStar;
						break;
					case 3:
						starsArray.rows[k].row[0].sprite = yellowStar;
						starsArray.rows[k].row[1].sprite = yellowStar;
						starsArray.rows[k].row[2].sprite = yellowStar;
						break;
				}

			}else{
				// Locked levels show point_interogationImage and three white stars, and their
				// arrow keeps its last state.
				herosImage[k].sprite = point_interogationImage;
				starsArray.rows[k].row[0].sprite = whiteStar;
				starsArray.rows[k].row[1].sprite = whiteStar;
				starsArray.rows[k].row[2].sprite = whiteStar;
			}
			
		}

    }

    public void UpradeHeros(Button button){

		upgradeHerosInt = int.Parse(button.name);
        Instant(upgrade_heros_panel);

    }

	void Instant(GameObject panel){

		spawn_panel = Instantiate(panel);
		spawn_panel.transform.SetParent(canvas.transform, false);

	}

}
