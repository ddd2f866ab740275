/*
 * Runs a sequence memory game. Once started, it flashes a random run of the five circles, then
 * checks the player's presses against that run in order. Start reads this game's upgrade digit and
 * sets how fast runs grow and how long each flash and pause lasts. LaunchTime sets the static
 * game8 flag, Update sees it and calls Go once, and Go starts the turn coroutine. turn builds the
 * run and opens answering. ButtonAnswer uses up the run one digit at a time, then chains
 * rep_sucess into a longer turn, or calls Lose on any mistake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BLevel8 : MonoBehaviour {

    /// <summary>
    /// The circle being flashed at this step of turn; nothing else reads it.
    /// </summary>
    private GameObject choix;
    public GameObject a;
    public GameObject b;
    public GameObject c;
    public GameObject d;
    public GameObject e;
    public GameObject texteScore;
    public Sprite rondSymboleFonce;
    public Sprite rondSymboleClair;
    /// <summary>
    /// Flashed run stored as digits, one per flash, each an index into theRond (0–4); ButtonAnswer
    /// checks presses against it character by character.
    /// </summary>
    private string suite;
    public int lvl;
    private int locker = 0;
    private int current_lap;
    private int nb_repetition;
    /// <summary>
    /// Correct presses so far this turn, which is also the index in suite of the next expected
    /// digit.
    /// </summary>
    private int nb_current_rep;
    public float alea_nb_rep;
    public float temps_arret;
    public float temps_fonce;
    /// <summary>
    /// Gates ButtonAnswer: true only from the end of the flashing until the run is fully answered.
    /// </summary>
    private bool anwser_time;
    /// <summary>
    /// Static so BLevel8B can set it; statics survive scene loads, so Start resets it and score8.
    /// </summary>
    public static bool game8 = false;
    public Text score_text;
    public static int score8 = 0;

    /// <summary>
    /// The array order defines the digits, so answer buttons must be named "0" to "4" to match.
    /// </summary>
    public GameObject[] theRond = new GameObject[5];
    public GameObject starter;

    // Use this for initialization
    void Start () {

        score8 = 0;
        game8 = false;
        locker = 0;
        string lvl_shop = PlayerPrefs.GetString("heros_lvl_update");
        // Character index 7 of the saved upgrade string is this game's level; a non-digit makes
        // int.Parse throw, and a value above 3 matches no case, leaving the inspector values.
        lvl = int.Parse(lvl_shop.Substring(7, 1));
        switch (lvl)
        {

            case 0:

                alea_nb_rep = 2;
                temps_fonce = 0.8f;
                temps_arret = 0.5f;
                break;

            case 1:

                alea_nb_rep = 1.5f;
                temps_fonce = 0.8f;
                temps_arret = 0.5f;
                break;

            case 2:

                alea_nb_rep = 1.5f;
                temps_fonce = 0.8f;
                temps_arret = 0.2f;
                break;

            // Level 3 inverts the look: circles start dark and flash light.
            case 3:

                a.GetComponent<Image>().sprite = rondSymboleFonce;
                b.GetComponent<Image>().sprite = rondSymboleFonce;
                c.GetComponent<Image>().sprite = rondSymboleFonce;
                d.GetComponent<Image>().sprite = rondSymboleFonce;
                e.GetComponent<Image>().sprite = rondSymboleFonce;
                texteScore.GetComponent<Text>().color = new Color32(200, 158, 101, 255);
                alea_nb_rep = 1;
                temps_fonce = 0.4f;
                temps_arret = 0.2f;
                break;
        }
        current_lap = 0;

    }
	
	// Update is called once per frame
	void Update () {

		// locker guarantees Go runs once per scene, even though game8 stays true across many frames.
		if (locker == 0 && game8 == true)
        {
            Go();
            locker++;
        }
	}

    IEnumerator turn()
    {
        yield return new WaitForSeconds(1);
        nb_current_rep = 0;
        current_lap += 1;
        suite = string.Empty;
        // Length grows about alea_nb_rep per lap. Level 0, lap 1: Range(1.5, 2.5) plus 1 gives
        // 2.5–3.5, which rounds to 2, 3 or 4, usually 3.
        nb_repetition = (int)Mathf.Round(1 + Random.Range(current_lap * alea_nb_rep - 0.5f, current_lap * alea_nb_rep + 0.5f));

        for (int i = 0; i < nb_repetition; i++)
        {

            // This local a hides the field a inside the loop.
            int a = Random.Range(0, theRond.Length);
            choix = theRond[a];
            suite = suite.Insert(suite.Length, a.ToString());

            if(lvl == 3)
            {
                choix.GetComponent<Image>().sprite = rondSymboleClair;
                choix.GetComponent<Transform>().localScale = new Vector3(1.2f, 1.2f, 0);
                yield return new WaitForSeconds(temps_fonce);
                choix.GetComponent<Image>().sprite = rondSymboleFonce;
                choix.GetComponent<Transform>().localScale = new Vector3(0.9f, 0.9f, 0.9f);
                yield return new WaitForSeconds(temps_arret);

            }
            else
            {
                choix.GetComponent<Image>().sprite = rondSymboleFonce;
                choix.GetComponent<Transform>().localScale = new Vector3(1.2f, 1.2f, 0);
                yield return new WaitForSeconds(temps_fonce);
                choix.GetComponent<Image>().sprite = rondSymboleClair;
                choix.GetComponent<Transform>().localScale = new Vector3(0.9f, 0.9f, 0.9f);
                yield return new WaitForSeconds(temps_arret);
            }
            
        }
        anwser_time = true;
    }

    public void Go() // bouton apres la ou les sequences de choix pour qu'il se lance
    {
        // The coroutine runs only to its first one-second wait before returning, so answering
        // stays closed until turn finishes.
        StartCoroutine(turn());
        anwser_time = false;
    }

    public void ButtonAnswer(Button button)
    {
        
        // Any press while closed, including during flashing, ends the game.
        if(anwser_time == true)
        {
            if (button.name == suite.Substring(nb_current_rep, 1))
           {
                nb_current_rep += 1;
                score8 += 1;
                score_text.text = score8.ToString();


                if(nb_current_rep >= suite.Length)
                {
                    StartCoroutine(rep_sucess());
                    // Answering closes before the 0.5 s pause, so an extra press there loses.
                    anwser_time = false;
                }
           }

            else { Lose(); }
           
        }

        else { Lose(); }
    }

    /// <summary>
    /// The next turn raises current_lap, so each cleared run is followed by a longer one.
    /// </summary>
    IEnumerator rep_sucess()
    {
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(turn());
    }

    void Lose()
    {
        starter.SetActive(true);
        starter.gameObject.GetComponent<Animator>().SetTrigger("end");
        // locker stays 1, so Go cannot run again in this scene.
        game8 = false;
    }

    public static void LaunchTime() // bouton pour le lancement du temps
    {
        game8 = true;
    }
}
