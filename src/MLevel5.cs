/*
 * Runs a memory game for two players sharing one screen. After LaunchTime sets gameM5, Update
 * starts ImageSpawn once; it flashes a random run of sprites and remembers the one shown second to
 * last. ImagesSaisie then lays out that answer and two decoys on both players' rows. gameM5
 * doubles as the gate for picks: it is false while images play and true once the choices are out.
 * The first pick by either player scores it and either ends the game or starts the next run for
 * both.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Shows a run of random images, then both players pick which of three choices was the
/// second-to-last one shown.
/// </summary>
public class MLevel5 : MonoBehaviour
{
    public Image carre_principal;
    public Image[] carre_image1 = new Image[3];
    public Image[] carre_image2 = new Image[3];

    public Sprite point_interrogation;

    public List<Sprite> choix_sprite = new List<Sprite>();

    /// <summary>
    /// num_spawn is the index of the sprite on screen now. num_response is the index of the one
    /// before it when the run ended, which is the answer.
    /// </summary>
    private int num_spawn, num_response;
    /// <summary>
    /// k is the length of the current run.
    /// </summary>
    private int k, locker;
    private int i;


    public Text texte_score1, texte_score2;

    public static int scoreM5_1, scoreM5_2;
    public static bool gameM5;

    public GameObject starter;

    // Start is called before the first frame update

    void Start()
    {
        scoreM5_1 = 0;
        scoreM5_2 = 0;
        gameM5 = false;
        i = 0;
        locker = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // locker keeps the first spawn to a single coroutine once LaunchTime has set gameM5.
        if (gameM5 && locker == 0)
        {
            StartCoroutine(ImageSpawn());
            locker++;
        }

    }

    IEnumerator ImageSpawn()
    {
        // Clearing gameM5 closes picks while the run plays; this matters because onButton restarts
        // this coroutine after each pick.
        gameM5 = false;

        // Integer Random.Range excludes its top value, so a run shows 3 to 9 images.
        k = Random.Range(3, 10);

        for (i = 0; i < k; i++)
        {
            // Copying before the last image is drawn keeps the previous one. With k = 3, images
            // are drawn at i = 0, 1 and 2, and num_response gets the index from i = 1.
            if (i == k - 1)
            {
                num_response = num_spawn;
            }
            num_spawn = Random.Range(0, choix_sprite.Count);
            carre_principal.sprite = choix_sprite[num_spawn];
                        
            yield return new WaitForSeconds(Random.Range(0.6f, 0.3f));
        }

        carre_principal.sprite = point_interrogation;

        ImagesSaisie();
        
        // Picks open only after the choices are in place. ImagesSaisie clears gameM5 itself, so
        // this must come after that call.
        gameM5 = true;
    }

    public void ImagesSaisie()
    {
        gameM5 = false;

        // Working on a copy means removing drawn sprites never shrinks choix_sprite, which
        // onButton still indexes by num_response. The list needs at least three sprites.
        List<Sprite> choix = new List<Sprite>(choix_sprite);
        int answer_square = Random.Range(0, 3);

        print("Bonne réponse au carré : " + answer_square);
        int num;

        // The right answer goes into slot answer_square; the other two slots get random distinct
        // sprites, the same on both players' rows.
        switch (answer_square)
        {
            case 0:
                carre_image1[0].sprite = choix[num_response];
                carre_image2[0].sprite = choix[num_response];
                // Removing the answer, then each decoy, makes the three slots show different
                // sprites. Later indices point into the shortened list, not into choix_sprite.
                choix.RemoveAt(num_response);

                num = Random.Range(0, choix.Count);
                carre_image1[1].sprite = choix[num];
                carre_image2[1].sprite = choix[num];
                choix.RemoveAt(num);

                num = Random.Range(0, choix.Count);
                carre_image1[2].sprite = choix[num];
                carre_image2[2].sprite = choix[num];
                break;

            case 1:
                carre_image1[1].sprite = choix[num_response];
                carre_image2[1].sprite = choix[num_response];
                choix.RemoveAt(num_response);

                num = Random.Range(0, choix.Count);
                carre_image1[0].sprite = choix[num];
                carre_image2[0].sprite = choix[num];
                choix.RemoveAt(num);

                num = Random.Range(0, choix.Count);
                carre_image1[2].sprite = choix[num];
                carre_image2[2].sprite = choix[num];

                break;

            case 2:
                carre_image1[2].sprite = choix[num_response];
                carre_image2[2].sprite = choix[num_response];
                choix.RemoveAt(num_response);

                num = Random.Range(0, choix.Count);
                carre_image1[1].sprite = choix[num];
                carre_image2[1].sprite = choix[num];
                choix.RemoveAt(num);

                num = Random.Range(0, choix.Count);
                carre_image1[0].sprite = choix[num];
                carre_image2[0].sprite = choix[num];
                break;
        }
    }

    public void onButton(Image image)
    {
        if (gameM5)
        {
            if (image.gameObject.name == "1")
            {
                // The sprite is compared by reference with the answer taken from the full list, so
                // the slot order on the row doesn't matter.
                if (image.sprite == choix_sprite[num_response])
                {
                    scoreM5_1 += 1;
                    texte_score1.text = scoreM5_1 + "";

                    print("score 1 ++");
                }
                else
                {
                    // A wrong pick costs two points with a floor of 0: 5 becomes 3, and 1 becomes
                    // 0.
                    if (scoreM5_1 < 2)
                    {
                        scoreM5_1 = 0;
                    }
                    else
                    {
                        scoreM5_1 = scoreM5_1 - 2;
                    }

                    texte_score1.text = scoreM5_1 + "";
                }
            }

            if (image.gameObject.name == "2")
            {
                if (image.sprite == choix_sprite[num_response])
                {
                    scoreM5_2 += 1;
                    texte_score2.text = scoreM5_2 + "";

                    print("score 2 ++");
                }
                else
                {
                    if (scoreM5_2 < 2)
                    {
                        scoreM5_2 = 0;
                    }
                    else
                    {
                        scoreM5_2 = scoreM5_2 - 2;
                    }

                    texte_score2.text = scoreM5_2 + "";
                }
            }

            // First to 10 ends the game; any other pick taken starts a new image run.
            if (scoreM5_1 >= 10 || scoreM5_2 >= 10)
            {
                End();
            }
            else
            {
                StartCoroutine(ImageSpawn());
            }
        }
    }

    public static void LaunchTime()
    {
        gameM5 = true;
    }

    /// <summary>
    /// Clearing gameM5 stops further picks; MLevel5B then reads the static scores.
    /// </summary>
    void End()
    {
        starter.SetActive(true);
        starter.gameObject.GetComponent<Animator>().SetTrigger("end");
        gameM5 = false;
    }
}
