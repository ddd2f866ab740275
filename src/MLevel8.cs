/*
 * Runs a repeat-the-sequence game for two players: circles from theRond light up one after
 * another, then each player presses their own buttons in the same order. turn plays the sequence
 * and records it as a digit string in suite, and ButtonAnswer checks each press against that
 * player's position in it. A wrong press locks that player out for the lap, and when both are
 * locked out Update calls NextTurn. Each correct step earns one point.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MLevel8 : MonoBehaviour
{
    public GameObject[] theRond = new GameObject[5];
    private GameObject choix;
    public Sprite rondSymboleFonce;
    public Sprite rondSymboleClair;

    string suite;

    public static int scoreM8_1, scoreM8_2;
    public static bool gameM8;

    /// <summary>
    /// current_lap counts the laps started and sets the sequence length; nb_current_rep1 and
    /// nb_current_rep2 are each player's position in suite.
    /// </summary>
    private int locker, current_lap, nb_repetition, nb_current_rep1, nb_current_rep2, nb_lap;

    public float alea_nb_rep, temps_arret, temps_fonce;
    public Text score_text1, score_text2;
    public GameObject starter;

    /// <summary>
    /// anwser_time opens presses only after a sequence has been fully shown. answer_1 and answer_2
    /// stay true until that player misses.
    /// </summary>
    bool anwser_time;
    bool answer_1, answer_2;




    // Start is called before the first frame update
    void Start()
    {
        nb_lap = 7;
        scoreM8_1 = 0;
        scoreM8_2 = 0;
        gameM8 = false;
        answer_1 = true;
        answer_2 = true;
        locker = 0;
        alea_nb_rep = 1;
        temps_fonce = 0.8f;
        temps_arret = 0.2f;
        current_lap = 0;
}

// Update is called once per frame
void Update()
    {

        // locker keeps the first turn to one start after LaunchTime.
        if (locker == 0 && gameM8)
        {
            StartCoroutine(turn());
            anwser_time = false;
            locker++; 
        }

        
        // Both players missed. NextTurn resets answer_1 and answer_2, so this fires once per lap.
        if (answer_1 == false && answer_2 == false)
        {
            NextTurn();
        }
    }

    /// <summary>
    /// Ends the game after the last lap, else starts the next turn; answers close until its
    /// sequence has been shown, and both players may answer again.
    /// </summary>
    void NextTurn()
    {
        // nb_lap is 7 and current_lap is raised when a lap starts, so this passes only after lap 8
        // has been played.
        if (current_lap > nb_lap)
        {
            Lose();
        }
        else {
            StartCoroutine(turn());
        }
        
        anwser_time = false;
        answer_1 = true;
        answer_2 = true;
    }
    
    IEnumerator turn()
    {
        yield return new WaitForSeconds(1);

        nb_current_rep1 = 0;
        nb_current_rep2 = 0;
        current_lap += 1;
        suite = "";
        // Both bounds are equal, so the length is exactly current_lap * alea_nb_rep; lap 3 with
        // alea_nb_rep 1 shows 3 steps.
        nb_repetition = (int)Random.Range((current_lap * alea_nb_rep), (current_lap * alea_nb_rep));

        for (int i = 0; i < nb_repetition; i++)
        {
            int num = Random.Range(0, theRond.Length);
            choix = theRond[num];
            // Each circle is stored as its 1-based index, so suite reads like "314", matching the
            // digit in the button names.
            suite = suite.Insert(suite.Length, (num + 1).ToString());

            // The chosen circle is darkened and enlarged for temps_fonce seconds, then lightened
            // and shrunk for temps_arret before the next step.
            choix.GetComponent<Image>().sprite = rondSymboleFonce;
            choix.GetComponent<Transform>().localScale = new Vector3(1.2f, 1.2f, 0);
            yield return new WaitForSeconds(temps_fonce);
            choix.GetComponent<Image>().sprite = rondSymboleClair;
            choix.GetComponent<Transform>().localScale = new Vector3(0.9f, 0.9f, 0.9f);
            yield return new WaitForSeconds(temps_arret);
        }
        anwser_time = true;
    }
        
    
    public void ButtonAnswer(Button button)
    {

        if (anwser_time)
        {
            // Button names hold the player as the first character and the circle as the second, so
            // "13" is player 1 pressing circle 3. A player locked out through answer_1 or answer_2
            // is ignored.
            if (button.name.Substring(0,1) == "1" && answer_1) {
                
                if (button.name.Substring(1, 1) == suite.Substring(nb_current_rep1,1))
                {
                    // Each correct step scores one point; finishing the sequence starts the next
                    // lap for both players, both free to answer again.
                    nb_current_rep1 += 1;
                    scoreM8_1 += 1;
                    score_text1.text = scoreM8_1.ToString();
                    if (nb_current_rep1 >= suite.Length)
                    {
                        NextTurn();
                    }
                }
                else
                {
                    // A miss locks out only this player; the other can still finish the sequence
                    // and start the next lap for both.
                    answer_1 = false;
                }
            }
            else if ((button.name.Substring(0, 1) == "2") && answer_2)
            {
                if (button.name.Substring(1, 1) == suite.Substring(nb_current_rep2, 1))
                {
                    nb_current_rep2 += 1;
                    scoreM8_2 += 1;
                    score_text2.text = scoreM8_2.ToString();
                    if (nb_current_rep2 >= suite.Length)
                    {
                        NextTurn();
                    }
                }
                else
                {
                    answer_2 = false;
                }
            }
        }
        
    }

    void Lose()
    {
        starter.SetActive(true);
        starter.gameObject.GetComponent<Animator>().SetTrigger("end");
        gameM8 = false;
    }

    public static void LaunchTime()
    {
        gameM8 = true;
    }
}
