using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Dodge game: vehicles fall in four lanes and the score grows with time survived.
/// </summary>
public class BLevel6 : MonoBehaviour       // Evite des véhicule en bougeant sur l'axe X
{
    public GameObject gendarme;
    public Text texteScore;
    //variable pour taille vehicule
    private static int j = 0;
    //Valeur score
    public static float score6;
    public static bool game6 = false;
    int locker;
    public GameObject[] tVehicules = new GameObject[6];
    /// <summary>
    /// Computed from the screen size in Start, so later resolution changes are ignored.
    /// </summary>
    Rect rectangleLeft;
    Rect rectangleRight;
    private static int lvl;
    private static int lane = 0;


    private void Start()
    {
        rectangleLeft = new Rect(0, 0, Screen.width / 2, Screen.height);
        rectangleRight = new Rect(Screen.width / 2, 0, Screen.width, Screen.height);
        game6 = false;
        score6 = 0;
        string lvl_shop = PlayerPrefs.GetString("heros_lvl_update");
        // The sixth character of the upgrade string sets this game's level.
        lvl = int.Parse(lvl_shop.Substring(5, 1));
        switch (lvl)
        {
            case 0:
                break;
            case 1:
                // Upgrades shrink the player, making it easier to dodge.
                gendarme.transform.localScale = new Vector3(0.8f, 0.8f, 1);
                break;
            case 2:
                gendarme.transform.localScale = new Vector3(0.75f, 0.75f, 1);
                break;
            case 3:
                gendarme.transform.localScale = new Vector3(0.7f, 0.7f, 1);
                break;
            default:
                break;
        }

        
        
    }

    // Update is called once per frame
    void Update()
    {
        if (game6)
        {
            // locker makes spawning start only once per scene.
            if (locker == 0)
            {
                Go();
                locker++;
            }
            //mouvement player
            switch (lvl)
            {
                case 0:
                    direcGend(4f);
                    break;
                case 1:
                    direcGend(4f);
                    break;
                case 2:
                    direcGend(7f);
                    break;
                case 3:
                    direcGend(8f);
                    break;
                default:
                    break;
            }
            //score
            if (score6 < 10000)
            {
                if (lvl == 3)
                {
                    // Level 3 counts time twice as fast.
                    score6 += Time.deltaTime;
                }
                score6 += Time.deltaTime;
                texteScore.text = string.Empty + (int)score6;
            }
        }
    }
    //direction orientation du joueur
    public void direcGend(float vitesse)
    {
        if (Input.GetKey("right"))
        {
            gendarme.transform.Translate(Vector3.right * Time.deltaTime * vitesse);
        }
        if (Input.GetKey("left"))
        {
            gendarme.transform.Translate(Vector3.left * Time.deltaTime * vitesse);
        }
        // Only the first touch steers; left half moves left, right half moves right.
        if (Input.touchCount > 0)
        {
            if (rectangleLeft.Contains(Input.GetTouch(0).position))
            {
                gendarme.transform.Translate(Vector3.left * Time.deltaTime * vitesse);
            }
        }
        if (Input.touchCount > 0)
        {
            if (rectangleRight.Contains(Input.GetTouch(0).position))
            {
                gendarme.transform.Translate(Vector3.right * Time.deltaTime * vitesse);
            }
        }
    }
    //booleen start
    void Go()
    {
        spawnVehicules();
        // The repeating spawn loop begins two seconds after the first vehicle.
        Invoke("instantiateVehicules", 2f);
    }
    //spawn les véhicules
    public void spawnVehicules()
    {
        GameObject voiture = null;

        //position aléatoir en x
        lane = UnityEngine.Random.Range(0, 4);
        //prendr un véhicule en asset aléatoir
        if (lane == 0)
        {
            //variable pour instantierr le vehicules choisie aléatoirrement
            int j = UnityEngine.Random.Range(0, tVehicules.Length);
            //Instantie le véhicule corespod à j
            voiture = Instantiate(tVehicules[j]);
            //position z du véhicule
            voiture.transform.SetParent(GameObject.Find("Canvas").transform, false);
            //potition x et y du véhicule
            voiture.transform.position = new Vector3(-2.2f, 14.2f, 0f);
        }
        if (lane == 1)
        {
            int j = UnityEngine.Random.Range(0, tVehicules.Length);
            voiture = Instantiate(tVehicules[j]);
            // Parenting with worldPositionStays false, then setting world position, puts the car
            // at the lane top.
            voiture.transform.SetParent(GameObject.Find("Canvas").transform, false);
            voiture.transform.position = new Vector3(-0.7f, 14.2f, 0f);
        }
        if (lane == 2)
        {
            int j = UnityEngine.Random.Range(0, tVehicules.Length);
            voiture = Instantiate(tVehicules[j]);
            voiture.transform.SetParent(GameObject.Find("Canvas").transform, false);
            voiture.transform.position = new Vector3(0.7f, 14.2f, 0f);
        }
        if (lane == 3)
        {
            int j = UnityEngine.Random.Range(0, tVehicules.Length);
            voiture = Instantiate(tVehicules[j]);
            voiture.transform.SetParent(GameObject.Find("Canvas").transform, false);
            voiture.transform.position = new Vector3(2.2f, 14.2f, 0f);
        }
        //destruction des véhicules trophe loin
        StartCoroutine(destroy(voiture));
    }
    //fonction delai pour la repetition du spawn de véhicule
    public void instantiateVehicules()
    {
        //Delai évolutif
        switch (lvl)
        {
            case 0:
                // Delay shrinks with time since load, faster at higher exponents; e.g. level 0
                // after 30 s gives 0.8 - 0.3 = 0.5 s.
                delai = -Mathf.Pow(Time.timeSinceLevelLoad, 1f) / 100 + 0.8f;
                break;
            case 1:
                delai = -Mathf.Pow(Time.timeSinceLevelLoad, 1.1f) / 100 + 0.8f; //var 1.1
                break;
            case 2:
                delai = -Mathf.Pow(Time.timeSinceLevelLoad, 1.13f) / 100 + 0.8f; //var 1.13
                break;
            case 3:
                delai = -Mathf.Pow(Time.timeSinceLevelLoad, 1.17f) / 100 + 0.8f; //var 1.17
                break;
            default:
                break;
        }
        // Floor of 0.25 s between spawns keeps the game playable; level 0 reaches it after 55 s.
        if(delai <= 0.25)
        {
             delai = 0.25f; 
        }
        spawnVehicules();
        //invoke pou répeter le spawn
        Invoke("instantiateVehicules", delai);
    }

    private float delai;
    
    //Supprime le véhicule
    IEnumerator destroy(GameObject voiture)
    {
        //délais avant destruction
        yield return new WaitForSeconds(7f);
        //détruit le véhicule de ce spawn
        Destroy(voiture);
    }
    //Activation du jeu depuis le startgameManager
    public static void LaunchTime()
    {
        game6 = true;
    }
}
