using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Timer game: the player stops a countdown as close to zero as possible.
/// </summary>
public class BLevel4 : MonoBehaviour       // Gestion du temps + animation
{
    public static bool game4;
    public static int score4 = 0;
    static float end_time;

    public Text time;
    /// <summary>
    /// Static copies are used by the static LaunchTimeStart, so only one instance may exist per
    /// scene.
    /// </summary>
    public static Text text_time;
    public Button stop_button;
    public static Animator anim_time;
    public GameObject starter;
    public Animator anim_corps;
    public Animator anim_bordure;
    public static int lvl;
    // Start is called before the first frame update
    void Start()
    {
        anim_time = GetComponent<Animator>();
        text_time = GetComponent<Text>();
        StartCoroutine(Launch());

        string lvl_shop = PlayerPrefs.GetString("heros_lvl_update");
        // The fourth character of the upgrade string sets this game's level.
        lvl = int.Parse(lvl_shop.Substring(3, 1));
    }
    // Update is called once per frame
    void Update()
    {
        if (game4)
        {
            //Donne les chiffres du temps du timer et les convertis en string
            time.text = (Mathf.Round((end_time - Time.time) * 100f) / 100f).ToString();
            //Touche pour éteindre
            if (Input.touchCount > 1 || Input.GetKeyDown(KeyCode.UpArrow))
            {
                InputGetTouchStop();
            }
        }
    }
    public static void LaunchTimeStart()
    {
        game4 = true;
        print(lvl);
        // Higher levels shorten the countdown: 10, 10, 8 and 6 seconds. Level 0 uses its own
        // animation trigger.
        switch (lvl)
        {

            case 0:
                //lance l'animation Time
                anim_time.SetTrigger("start1");
                //le temps de fin en fonction du temps actuelle plus 10
                end_time = Time.time + 10f;
                print("0");
                break;
            case 1:
                print("1");
                //lance l'animation Time
                anim_time.SetTrigger("start");
                //le temps de fin en fonction du temps actuelle plus 10
                end_time = Time.time + 10f;
                break;
            case 2:
                //lance l'animation Time
                anim_time.SetTrigger("start");
                //le temps de fin en fonction du temps actuelle plus 8
                end_time = Time.time + 8f;
                print("2");
                break;
            case 3:
                //lance l'animation Time
                anim_time.SetTrigger("start");
                //le temps de fin en fonction du temps actuelle plus 6
                end_time = Time.time + 6f;
                print("3");
                break;
        }
    }
    //Arrete le chronomètre
    public void InputGetTouchStop()
    {
        //Donne parametre à la couleur de l'écriture
        anim_time.SetTrigger("end");
        //active le text
        time.enabled = true;
        //active les fonctions
        RestTime();
        //donne position du text
        time.alignment = TextAnchor.MiddleCenter;
        // Cleared so Update stops rewriting the text shown by RestTime.
        game4 = false;
        //Desactive le bouton
        stop_button.interactable = false;
        StartCoroutine(StayOnTime());
    }
    void RestTime()
    {
        //Donne le temps reste du timer et les convertis en string

        var value = (end_time - Time.time).ToString().Substring(0, 1);

        // A negative remainder carries a minus sign, so one more character is kept to show the
        // same digits. Very small values that print in exponent form are cut differently; a
        // shorter text is kept whole.
        if (value == "-")
        {
            value = (end_time - Time.time).ToString().PadRight(5).Substring(0, 5).TrimEnd();
        }
        else
        {
            value = (end_time - Time.time).ToString().PadRight(4).Substring(0, 4).TrimEnd();
        }
        //Convertis le temps restant en val
        float clamp = (Mathf.Round((end_time - Time.time) * 100f) / 100f);
        //score = temps total - temps de fin
        float score = 10 - Mathf.Abs(clamp);
        // Score is 1000 less the hundredths away from zero, either side; e.g. -1.7 gives 830.
        score4 = Mathf.RoundToInt(score * 100);
        time.text = value;
    }
    //Sortie du chronomètre
    IEnumerator StayOnTime()
    {
        // Leaves the final time on screen for two seconds before the end panel appears.
        yield return new WaitForSeconds(2);
        time.text = string.Empty;
        starter.SetActive(true);
        starter.gameObject.GetComponent<Animator>().SetTrigger("end");
    }

    //Partie graphique

    //Eteint le temps de l'animation time
    public void EndFade()
    {
        //fin de l'animation time
        anim_time.SetTrigger("end");
        ////eteind time
        time.enabled = false;
    }
    //Mise en mouvement des roues en trigger de l'animation
    IEnumerator Launch()
    {
        //Attente aléatoir du temps de l'animation
        yield return new WaitForSeconds(Random.Range(0, 2f));
        //lance l'animation bordure
        anim_bordure.SetTrigger("animation");
        //lance l'animation corps
        anim_corps.SetTrigger("animation");
    }
}
