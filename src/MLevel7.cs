/*
 * Runs a counting game. A random block of key objects is shown at random angles, and four
 * consecutive numbers are offered with the true count in a random slot; each player answers
 * through one of four buttons. LaunchTime sets gameM7, and Update then deals the first round once.
 * Every answer by either player changes that player's score by the count, hides the keys and deals
 * again, so one answer ends the round for both. instantiateClé checks the target score before
 * dealing and calls End instead once a player has 50 or more.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.SceneManagement;

public class MLevel7 : MonoBehaviour
{

    public Text choix1, choix2, choix3, choix4, choix1bis, choix2bis, choix3bis, choix4bis;
    public Text texteScore1, texteScore2;
    /// <summary>
    /// The 18 key objects are reused: each deal turns on a contiguous block of them and hides the
    /// rest.
    /// </summary>
    public GameObject[] nbrCléInst = new GameObject[18];
    /// <summary>
    /// Static copies of the score texts, filled in Start from the inspector fields and used by the
    /// answer handlers.
    /// </summary>
    public static Text texteScoreS1;
    public static Text texteScoreS2;
    public static int scoreM7_1, scoreM7_2;
    public static bool gameM7;
    public GameObject starter;

    private int locker;
    /// <summary>
    /// n is the number of keys shown, r is the choice slot (0 to 3) holding n, and k counts the
    /// keys turned on during a deal.
    /// </summary>
    private int n, score_to_reach, k, r;
    // Start is called before the first frame update
    void Start()
    {
        scoreM7_1 = 0;
        scoreM7_2 = 0;
        gameM7 = false;
        texteScoreS1 = texteScore1;
        texteScoreS2 = texteScore2;
        score_to_reach = 50;
    }

    // Update is called once per frame
    void Update()
    {
        // locker is never reset, so Update deals only the first round; later deals come from the
        // answer handlers.
        if (gameM7 && locker == 0)
        {
            locker++;
            instantiateClé();
        }
    }

    public void instantiateClé() 
    {

        // Reaching the target ends the game with no new deal.
        if (scoreM7_1 >= score_to_reach || scoreM7_2 >= score_to_reach)
        {
            End();
            return;
        }

        k = 0;
        // Integer Random.Range excludes its top value. n is 5 to 17, and m, the first slot shown,
        // is 0 to 17 - n, so the block m to m + n - 1 fits inside the 18 slots.
        n = Random.Range(5, 18);
        int m =Random.Range(0,18 - n);

        for (int i = 0; i < 18; i++)
        {
            // Slots from m onward are shown until n have been turned on; for example, n = 7 and m
            // = 3 shows slots 3 to 9.
            if ((n - (k + 1)) >= 0 && i >= m)
            {
                nbrCléInst[i].SetActive(true);
                // Each shown key gets a whole-degree angle from 0 to 359.
                nbrCléInst[i].transform.rotation = Quaternion.Euler(0, 0, Random.Range(0, 360));
                k++;
            }
            else
            {
                nbrCléInst[i].SetActive(false);
            }
        }

        choixRond();

    }

    public void choixRond()
    {
        // r picks which of the four choices is right. The other three are neighbouring counts, so
        // the choices always read in increasing order.
        r = Random.Range(0, 4);

        switch (r)
        {
            case 0:
                choix1.text = n.ToString();
                choix2.text = (n + 1).ToString();
                choix3.text = (n + 2).ToString();
                choix4.text = (n + 3).ToString();

                // The bis texts repeat the same choices on the second player's row.
                choix1bis.text = n.ToString();
                choix2bis.text = (n + 1).ToString();
                choix3bis.text = (n + 2).ToString();
                choix4bis.text = (n + 3).ToString();
                break;
            case 1:
                choix2.text = n.ToString();
                choix1.text = (n - 1).ToString();
                choix3.text = (n + 1).ToString();
                choix4.text = (n + 2).ToString();

                choix2bis.text = n.ToString();
                choix1bis.text = (n - 1).ToString();
                choix3bis.text = (n + 1).ToString();
                choix4bis.text = (n + 2).ToString();
                break;
            // For example, n = 7 with r = 2 shows 5, 6, 7, 8, with the third choice right.
            case 2:
                choix3.text = n.ToString();
                choix2.text = (n - 1).ToString();
                choix1.text = (n - 2).ToString();
                choix4.text = (n + 1).ToString();

                choix3bis.text = n.ToString();
                choix2bis.text = (n - 1).ToString();
                choix1bis.text = (n - 2).ToString();
                choix4bis.text = (n + 1).ToString();
                break;
            case 3:
                choix4.text = n.ToString();
                choix3.text = (n - 1).ToString();
                choix2.text = (n - 2).ToString();
                choix1.text = (n - 3).ToString();

                choix4bis.text = n.ToString();
                choix3bis.text = (n - 1).ToString();
                choix2bis.text = (n - 2).ToString();
                choix1bis.text = (n - 3).ToString();
                break;

        }
    }

    /// <summary>
    /// Handler for choice 1 while the game runs; button.name "1" or "2" says which player answered,
    /// and a right answer requires r == 0.
    /// </summary>
    public void button1(Button button)
    {
        if (gameM7 && button.name == "1")
        {
            // A right answer adds n, so 12 points with n = 9 gives 21.
            if (r == 0)
            {
                scoreM7_1 = scoreM7_1 + n;
                texteScoreS1.text = scoreM7_1 + "";
                DesactiveClé();
                // Dealing right after scoring also runs the end check, so the answer that reaches
                // 50 ends the game.
                instantiateClé();
            }
            else
            {
                // A wrong answer takes n away with a floor of 0: 4 with n = 7 gives 0, and 20
                // gives 13.
                if (scoreM7_1 <= n)
                {
                    scoreM7_1 = 0;
                }
                else
                {
                    scoreM7_1 -= n;
                }

                texteScoreS1.text = scoreM7_1 + "";
                DesactiveClé();
                instantiateClé();
            }
        }
        else if (gameM7 && button.name == "2")
        {

            if (r == 0)
            {
                scoreM7_2 = scoreM7_2 + n;
                texteScoreS2.text = scoreM7_2 + "";
                DesactiveClé();
                instantiateClé();
            }
            else
            {
                if (scoreM7_2 <= n)
                {
                    scoreM7_2 = 0;
                }
                else
                {
                    scoreM7_2 -= n;
                }

                texteScoreS2.text = scoreM7_2 + "";
                DesactiveClé();
                instantiateClé();
            }

        }
    }
    public void button2(Button button)
    {
        // Same rules as button1, except that choice 2 is right when r == 1.
        if (gameM7 && button.name == "1")
        {
            if (r == 1)
            {
                scoreM7_1 = scoreM7_1 + n;
                texteScoreS1.text = scoreM7_1 + "";
                DesactiveClé();
                instantiateClé();
            }
            else
            {

                if (scoreM7_1 <= n)
                {
                    scoreM7_1 = 0;
                }
                else
                {
                    scoreM7_1 -= n;
                }

                texteScoreS1.text = scoreM7_1 + "";
                DesactiveClé();
                instantiateClé();
            }
        }
        else if (gameM7 && button.name == "2")
        {

            if (r == 1)
            {
                scoreM7_2 = scoreM7_2 + n;
                texteScoreS2.text = scoreM7_2 + "";
                DesactiveClé();
                instantiateClé();
            }
            else
            {

                if (scoreM7_2 <= n)
                {
                    scoreM7_2 = 0;
                }
                else
                {
                    scoreM7_2 -= n;
                }

                texteScoreS2.text = scoreM7_2 + "";
                DesactiveClé();
                instantiateClé();
            }

        }
    }
    public void button3(Button button)
    {
        // Choice 3 is right when r == 2.
        if (gameM7 && button.name == "1")
        {
            if (r == 2)
            {
                scoreM7_1 = scoreM7_1 + n;
                texteScoreS1.text = scoreM7_1 + "";
                DesactiveClé();
                instantiateClé();
            }
            else
            {

                if (scoreM7_1 <= n)
                {
                    scoreM7_1 = 0;
                }
                else
                {
                    scoreM7_1 -= n;
                }

                texteScoreS1.text = scoreM7_1 + "";
                DesactiveClé();
                instantiateClé();
            }

        }
        else if (gameM7 && button.name == "2")
        {

            if (r == 2)
            {
                scoreM7_2 = scoreM7_2 + n;
                texteScoreS2.text = scoreM7_2 + "";
                DesactiveClé();
                instantiateClé();
            }
            else
            {

                if (scoreM7_2 <= n)
                {
                    scoreM7_2 = 0;
                }
                else
                {
                    scoreM7_2 -= n;
                }

                texteScoreS2.text = scoreM7_2 + "";
                DesactiveClé();
                instantiateClé();
            }

        }
    }

    public void button4(Button button)
    {
        // Choice 4 is right when r == 3.
        if (gameM7 && button.name == "1")
        {
            if (r == 3)
            {
                scoreM7_1 = scoreM7_1 + n;
                texteScoreS1.text = scoreM7_1 + "";
                DesactiveClé();
                instantiateClé();
            }
            else
            {

                if (scoreM7_1 <= n)
                {
                    scoreM7_1 = 0;
                }
                else
                {
                    scoreM7_1 -= n;
                }

                texteScoreS1.text = scoreM7_1 + "";
                DesactiveClé();
                instantiateClé();
            }
        }
        else if (gameM7 && button.name == "2")
        {

            if (r == 3)
            {
                scoreM7_2 = scoreM7_2 + n;
                texteScoreS2.text = scoreM7_2 + "";
                DesactiveClé();
                instantiateClé();
            }
            else
            {

                if (scoreM7_2 <= n)
                {
                    scoreM7_2 = 0;
                }
                else
                {
                    scoreM7_2 -= n;
                }

                texteScoreS2.text = scoreM7_2 + "";
                DesactiveClé();
                instantiateClé();
            }

        }
    }

    /// <summary>
    /// Hides every key so the next deal starts from an empty board.
    /// </summary>
    public void DesactiveClé()
    {
        for (int i = 0; i < nbrCléInst.Length; i++) {
            nbrCléInst[i].SetActive(false);
        }
    }
    public static void LaunchTime()
    {
        gameM7 = true;
    }

    /// <summary>
    /// Clearing gameM7 makes all four handlers ignore further presses; MLevel7B reads the scores
    /// afterwards.
    /// </summary>
    public void End()
    {
        starter.SetActive(true);
        starter.gameObject.GetComponent<Animator>().SetTrigger("end");
        gameM7 = false;
    }
}
