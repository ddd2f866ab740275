using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Memory game: a sequence of images flashes by and the player picks the second-to-last one among
/// three.
/// </summary>
public class BLevel5 : MonoBehaviour       // Points d'interrogation 
{
    public Image[] carre_image = new Image[3];
    public Image carre_principal;
    public GameObject timer;
    public Sprite point_interrogation;
    public List<Sprite> choix_sprite = new List<Sprite>();
    public Text texte_score;

    int num_spawn;
    int num_response;
    int k;
    int locker;
    int i;
    public static int score5;
    public static int lvl = 0;
    public static bool game5; //Permet de lancer le jeu

    public GameObject starter;
    public Animator anim_principale_image;

    // Start is called before the first frame update
    void Start()
    {
        score5 = 0;
        game5 = false;

        string lvl_shop = PlayerPrefs.GetString("heros_lvl_update");
        // The fifth character of the upgrade string sets this game's level.
        lvl = int.Parse(lvl_shop.Substring(4, 1));

        switch (lvl)
        {
            case 0:
                // Level 0 gives 4 seconds to answer, any upgrade 6.
                BLevel5B.myTimer = 4;
                break;
            default:
                BLevel5B.myTimer = 6;
                break;
        }
        i = 0;
        locker = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // locker makes the first sequence start only once; later rounds start from onButton.
        if (game5 && locker == 0)
        {
            //Démarage du jeu
            StartCoroutine(ImageSpawn());
            locker++;
        }
    }
    IEnumerator ImageSpawn()
    {
        //Pause
        game5 = false;
        //désactive le texte jusqu'à la fin du spam d'image
        timer.SetActive(false);
        //Choisi un ne brs random
        if (lvl >= 2)
        {
            // Range upper bounds are exclusive: 3..6 images from level 2, 4..9 below.
            k = UnityEngine.Random.Range(3, 7);
        }
        else
        {
            k = UnityEngine.Random.Range(4, 10);

        }
        if (lvl >= 1)
        {
            BLevel5B.myTimer = 6;
        }
        else
        {
            BLevel5B.myTimer = 4;
        }

        //reset de i chaque démarage
        i = 0;
        //boucle pour spawn position random des images et retenir les positions du sprite soluce
        while (i < k)
        {
            //reset de num response et memorise les positions à chaque spawn 
            if (i == k - 1)
            {
                num_response = num_spawn;
            }
            //position aléatoir des sprites
            num_spawn = UnityEngine.Random.Range(0, choix_sprite.Count);
            //affiche les sprites 
            carre_principal.sprite = choix_sprite[num_spawn];
            //lance l'animation
            anim_principale_image.SetTrigger("grow");
            //délais avant prochaine répétition
            if (lvl == 3)
            {
                // Arguments are in reverse order; Random.Range still returns a value between 0.1
                // and 0.45.
                yield return new WaitForSeconds(UnityEngine.Random.Range(0.45f, 0.1f));
            }
            else
            {
                yield return new WaitForSeconds(UnityEngine.Random.Range(0.3f, 0.65f));

            }

            //execute le prochain spam 
            i++;
        }
        //spawn du point d'interrogation
        carre_principal.sprite = point_interrogation;
        //active le renfort de texte pendant le reste de la partie
        timer.SetActive(true);
        //appel de fonction pour générer les sprites des bouttons 
        ImagesSaisie();
        //lancement de la partie
        game5 = true;
    }
    public void ImagesSaisie()
    {
        //Pause
        game5 = false;
        //Copie la liste de sprites seul
        List<Sprite> spriteSave = new List<Sprite>(choix_sprite);
        //Choix des position des sprites dans les carrés associés 
        var answer_square = UnityEngine.Random.Range(0, 3);
        print("Bonne réponse au carré : " + answer_square);
        // The answer goes into one of the three squares; the other two get distinct other sprites,
        // so choix_sprite needs at least three entries.
        switch (answer_square)
        {
            case 0:
                carre_image[0].sprite = spriteSave[num_response];
                spriteSave.RemoveAt(num_response);
                // Picked after removing the answer, so a decoy can never equal it.
                var decoy = UnityEngine.Random.Range(0, spriteSave.Count);
                carre_image[1].sprite = spriteSave[decoy];
                spriteSave.RemoveAt(decoy);
                decoy = UnityEngine.Random.Range(0, spriteSave.Count);
                carre_image[2].sprite = spriteSave[decoy];
                break;
            case 1:
                carre_image[1].sprite = spriteSave[num_response];
                spriteSave.RemoveAt(num_response);
                decoy = UnityEngine.Random.Range(0, spriteSave.Count);
                carre_image[0].sprite = spriteSave[decoy];
                spriteSave.RemoveAt(decoy);
                decoy = UnityEngine.Random.Range(0, spriteSave.Count);
                carre_image[2].sprite = spriteSave[decoy];
                break;
            case 2:
                carre_image[2].sprite = spriteSave[num_response];
                spriteSave.RemoveAt(num_response);
                decoy = UnityEngine.Random.Range(0, spriteSave.Count);
                carre_image[1].sprite = spriteSave[decoy];
                spriteSave.RemoveAt(decoy);
                decoy = UnityEngine.Random.Range(0, spriteSave.Count);
                carre_image[0].sprite = spriteSave[decoy];
                break;
            default:
                break;
        }
    }

    //Donne les evenement aux bouttons images
    public void onButton(Image image)
    {
        if (game5)
        {
            // Compared by sprite reference, so duplicate sprites in choix_sprite would also count
            // as correct.
            if (image.sprite == choix_sprite[num_response])
            {
                score5++;
                texte_score.text = score5.ToString();
                // A right answer starts the next sequence straight away; the timer is reset there.
                StartCoroutine(ImageSpawn());
            }
            else
            {
                End();
            }
        }
    }
    //End d'erreur de click sur la mauvaise image
    void End()
    {
        timer.SetActive(false);
        texte_score.text = score5.ToString();
        starter.SetActive(true);
        starter.gameObject.GetComponent<Animator>().SetTrigger("end");
        game5 = false;
    }

    //Activation du jeu depuis le startgameManager
    public static void LaunchTime()
    {
        game5 = true;
    }
}
