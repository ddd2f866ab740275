/*
 * Drops falling money for a catch game once the static game9 flag is set. Go reads the upgrade
 * level, spawns a first object and starts a chain in which instantiateArgent schedules itself
 * again with Invoke. Each pass computes a delay from time since level load. instArgent then spawns
 * one prefab, raises gravity and clamps that delay by gravity band. theScore is static so tapped
 * objects can score; it writes to texteScoreS, which only Go assigns, so Go must run first.
 */
using UnityEngine;
using UnityEngine.UI;


public class BLevel9 : MonoBehaviour
{
    public GameObject nuage;
    public GameObject nuage1;
    public Text texteScore;
    /// <summary>
    /// Prefabs chosen uniformly; each needs a Rigidbody2D, which instArgent sets.
    /// </summary>
    public GameObject[] instObjet = new GameObject[3];
    public static int score9 = 0;
    private float delai;
    public static bool game9 = false;
    /// <summary>
    /// Static so BLevel9B can read it to price taps.
    /// </summary>
    public static int lvl;
    public static Text texteScoreS = null;
    private int locker = 0;
    /// <summary>
    /// Starts at 0.1 and rises 0.005 per spawn, held near 0.8; its value picks the delay band
    /// below.
    /// </summary>
    private float gravity = 0.1f;

    // Use this for initialization
    void Start()
    {
        score9 = 0;
        game9 = false;
        locker = 0;

    }

    // Update is called once per frame
    void Update()
    {
        if (game9 == true && locker == 0)
        {
            Go();
            locker++;
        }

    }
    public void instArgent()
    {
        int whichInst = Random.Range(0, instObjet.Length);
        GameObject instObject = Instantiate(instObjet[whichInst]);
        // Parented under the object named "Canvas" without keeping world position; its position is
        // set at the end of this method.
        instObject.transform.SetParent(GameObject.Find("Canvas").transform, false);
        // Raises gravity and applies it in one step, so the first object falls at 0.105.
        instObject.GetComponent<Rigidbody2D>().gravityScale = gravity += 0.005f;


        // Each band subtracts 0.001 and then enforces a minimum. instantiateArgent recomputes
        // delai before each call, so the minimum usually decides the delay. Example, level 0 at 10
        // s with gravity 0.25: 0.8 − 100/100 = −0.2, then −0.201, raised to 0.35.
        if (lvl == 0 || lvl == 1 || lvl == 2)
        {
            if (gravity >= 0.8)
            {
                gravity = 0.8f;
            }

            if (gravity >= 0.15 && gravity <= 0.2)
            {
                delai = delai - 0.001f;

                if (delai <= 0.45)
                {
                    delai = 0.45f;
                }
            }

            if (gravity >= 0.2 && gravity <= 0.3)
            {
                delai = delai - 0.001f;

                if (delai <= 0.35)
                {
                    delai = 0.35f;
                }
            }

            if (gravity >= 0.3 && gravity <= 0.5)
            {
                delai = delai - 0.001f;

                if (delai <= 0.3)
                {
                    delai = 0.3f;
                }
            }

            if (gravity >= 0.5 && gravity <= 0.7)
            {
                delai = delai - 0.001f;

                if (delai <= 0.2)
                {
                    delai = 0.2f;
                }
            }

            if (gravity >= 0.7 && gravity <= 0.8)
            {
                delai = delai - 0.001f;

                if (delai <= 0.15)
                {
                    delai = 0.15f;
                }
            }
        }
        
        // Level 3 uses the same bands with higher minimums, except the 0.3–0.5 band, so early
        // spawns come slower despite its steeper formula.
        if(lvl == 3)
        {
            if (gravity >= 0.8)
            {
                gravity = 0.8f;
            }

            if (gravity >= 0.15 && gravity <= 0.2)
            {
                delai = delai - 0.001f;

                if (delai <= 0.6)
                {
                    delai = 0.6f;
                }
            }

            if (gravity >= 0.2 && gravity <= 0.3)
            {
                delai = delai - 0.001f;

                if (delai <= 0.5)
                {
                    delai = 0.5f;
                }
            }

            if (gravity >= 0.3 && gravity <= 0.5)
            {
                delai = delai - 0.001f;

                if (delai <= 0.3)
                {
                    delai = 0.3f;
                }
            }

            if (gravity >= 0.5 && gravity <= 0.7)
            {
                delai = delai - 0.001f;

                if (delai <= 0.25)
                {
                    delai = 0.25f;
                }
            }

            if (gravity >= 0.7 && gravity <= 0.8)
            {
                delai = delai - 0.001f;

                if (delai <= 0.2)
                {
                    delai = 0.2f;
                }
            }
        }

        // Spawns above the view at a random x between −2.2 and 2.2.
        instObject.transform.position = new Vector3(Random.Range(-2.2f, 2.2f), 7.2f, 1);


    }
    public void instantiateArgent()
    {
        switch (lvl)
        {
            // Delay shrinks with elapsed time: level 0 at 5 s gives 0.8 − 25/100 = 0.55 s. Larger
            // exponents at higher levels shrink it faster.
            case 0: delai = -Mathf.Pow(Time.timeSinceLevelLoad, 2) / 100 + 0.8f; break;
            case 1: delai = -Mathf.Pow(Time.timeSinceLevelLoad, 2.2f) / 100 + 0.8f; break;
            case 2: delai = -Mathf.Pow(Time.timeSinceLevelLoad, 2.3f) / 100 + 0.8f; break;
            case 3: delai = -Mathf.Pow(Time.timeSinceLevelLoad, 2.5f) / 100 + 0.8f; break;

        }
        
        instArgent();
        Invoke("instantiateArgent", delai);
     
    }

    public void onButton()
    {
        theScore();
    }
    public static void theScore()
    {

        score9 = score9 + 1;
        
            // texteScoreS is null until Go runs.
            texteScoreS.text = score9.ToString();

    }

    public static void LaunchTime() // bouton pour le lancement du temps
    {

        game9 = true;


    }

    void Go() // bouton apres la ou les scenes de choix pour qu'il se lance
    {
        string lvl_shop = PlayerPrefs.GetString("heros_lvl_update"); // on recupere la chaine de characteres
        // Character index 8 of the upgrade string is this game's level.
        lvl = int.Parse(lvl_shop.Substring(8, 1)); // on "selectionne" le caractere correspondant au feconde du heros
        instArgent();
        Invoke("instantiateArgent", 0.1f);
        texteScoreS = texteScore;


        // Level 3 switches the camera and clouds to night colours.
        if (lvl == 3)
        {
            Camera.main.backgroundColor = new Color32(25, 35, 45, 255);
            nuage.GetComponent<Image>().color = new Color32(45, 53, 62, 255);
            nuage.GetComponent<Shadow>().effectColor = new Color32(31, 37, 43, 255);
            nuage1.GetComponent<Image>().color = new Color32(45, 53, 62, 255);
            nuage1.GetComponent<Shadow>().effectColor = new Color32(31, 37, 43, 255);

        }
    }
}
