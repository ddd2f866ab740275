using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counting game: a group of keys is shown and the player picks their count among four buttons.
/// </summary>
public class BLevel7 : MonoBehaviour       //Compter les clés
{
    static public Text texteScoreS = null;

    //texte
    public Text choix1;
    public Text choix2;
    public Text choix3;
    public Text choix4;
    //score texte
    public Text texteScore;
    public Text timer;

    //Variables
    int locker;
    int lvl;
    int n;
    int k;
    int r;
    public static int score7;
    public static bool game7;
    public GameObject starter;
    /// <summary>
    /// Seconds for the whole round; upgrades give 31, level 0 26.
    /// </summary>
    float myTimer = 26;
    //active les gameobject key
    public GameObject[] nbrCléInst = new GameObject[18];
    void Start()
    {
        score7 = 0;
        game7 = false;
        // Static copy used by setScore.
        texteScoreS = texteScore;

        string lvl_shop = PlayerPrefs.GetString("heros_lvl_update");
        // The seventh character of the upgrade string sets this game's level.
        lvl = int.Parse(lvl_shop.Substring(6, 1));

        switch (lvl)
        {
            case 0:
                myTimer = 26;
                break;
            case 1:
                myTimer = 31;
                break;
            case 2:
                myTimer = 31;
                break;
            case 3:
                myTimer = 31;
                break;
            default:
                break;
        }
    }
    void Update()
    {
        if (game7)
        {
            //spawn une seul fois les clé
            if (locker == 0)
            {
                locker++;
                instantiateClé();
            }
            //timer
            if (myTimer > 0)
            {
                myTimer -= Time.deltaTime;
                timer.text = string.Empty + (int)myTimer;
            }
            else
            {
                perdu();
            }
        }
    }
    //position aleotoir des sprites actives
    public void instantiateClé()
    {
        //Varaible pour réduire les choix
        //Compte revient à 0
        int k = 0;

        //En fonction de la difficulté, spawn les sprints
        if (lvl >= 2)
        {
            // 5..12 keys from level 2, 5..17 below; the upper bound is exclusive.
            n = UnityEngine.Random.Range(5, 13);
        }
        else
        {
            n = UnityEngine.Random.Range(5, 18);
        }
        //soluce spawn aléatoir sur la liste nbrClebak position
        int num2 = UnityEngine.Random.Range(0, (18 - n));
        //Boucle pour faire spawn les gameobject en fonction du spawn random
        for (int i = 0; i < 18; i++)
        {
            //en fonction des i sprite spawn
            if (((n - (k + 1)) >= 0) && (i >= num2))
            {
                //active gameObject
                nbrCléInst[i].SetActive(true);
                //donne au gameobject une rotation aléatoir entre 0 et 360 degré
                nbrCléInst[i].transform.rotation = Quaternion.Euler(0, 0, UnityEngine.Random.Range(0, 360));
                k++;
            }
            else
            {
                //désactive gameobject
                nbrCléInst[i].SetActive(false);
            }
        }
        //appel fonction choixRond
        choixRond();
    }
    //nouvelle fonction fois devenu
    public void choixRond()
    {
        //retourne random un n° aléatoir pour attribuer au bouton un gameobject
        r = UnityEngine.Random.Range(0, 4);
        // r is the button holding the right count; the others show neighbouring numbers in order,
        // e.g. r 2 with n 7 gives 5, 6, 7, 8.
        switch (r)
        {
            case 0:
                choix1.text = n.ToString();
                choix2.text = (n + 1).ToString();
                choix3.text = (n + 2).ToString();
                choix4.text = (n + 3).ToString();
                break;
            case 1:
                choix2.text = n.ToString();
                choix1.text = (n - 1).ToString();
                choix3.text = (n + 1).ToString();
                choix4.text = (n + 2).ToString();
                break;
            case 2:
                choix3.text = n.ToString();
                choix2.text = (n - 1).ToString();
                choix1.text = (n - 2).ToString();
                choix4.text = (n + 1).ToString();
                break;
            case 3:
                choix4.text = n.ToString();
                choix3.text = (n - 1).ToString();
                choix2.text = (n - 2).ToString();
                choix1.text = (n - 3).ToString();
                break;
            default:
                break;
        }
    }
    //calcul de la réussite d'un choix
    public void button1()
    {
        //Fonction pour désactiver les objets actifs
        if (r == 0)
        {
            // Score is added before the new set changes n.
            theScore();
            DesactiveClé();
            instantiateClé();
        }
        else
        {
            perdu();
        }
    }
    public void button2()
    {
        //Fonction pour désactiver les objets actifs
        if (r == 1)
        {
            theScore();
            DesactiveClé();
            instantiateClé();
        }
        else
        {
            perdu();
        }
    }
    public void button3()
    {
        //Fonction pour désactiver les objets actifs
        if (r == 2)
        {
            theScore();
            DesactiveClé();
            instantiateClé();
        }
        else
        {
            perdu();
        }
    }
    public void button4()
    {
        //Fonction pour désactiver les objets actifs
        if (r == 3)
        {
            theScore();
            DesactiveClé();
            instantiateClé();
        }
        else
        {
            perdu();
        }
    }
    public void DesactiveClé()
    {
        //boucle de désactivation des clés
        for (int i = 0; i < nbrCléInst.Length; i++)
        {
            nbrCléInst[i].SetActive(false);
        }
    }
    public void perdu()
    {
        starter.SetActive(true);
        starter.gameObject.GetComponent<Animator>().SetTrigger("end");
        game7 = false;
    }
    public void theScore()
    {
        // Only level 3 gets 5 bonus points per right answer.
        if (lvl > 2)
        {
            score7 += 5;
        }
        score7 += n;
        setScore(score7);
    }
    public void setScore(int value)
    {
        texteScoreS.text = value.ToString();
    }
    public static void LaunchTime()
    {
        game7 = true;
    }
}
