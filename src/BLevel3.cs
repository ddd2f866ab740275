using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawns items and traps around the player while game3 is true and holds the shared score and
/// level.
/// </summary>
public class BLevel3 : MonoBehaviour       // Système boutteille & bidon
{
    public GameObject bidon;
    public GameObject botte;
    public Transform player;

    public static int score3;
    public static bool game3 = false;
    public static int lvl;
    Quaternion rotation;

    // Start is called before the first frame update
    void Start()
    {
        // The coroutine only waits until game3 is set, so starting it before the reset below is
        // harmless.
        StartCoroutine(SpawnObject());
        game3 = false;
        score3 = 0;

        string lvl_shop = PlayerPrefs.GetString("heros_lvl_update");
        // The upgrade string holds one digit per game; the third character belongs to this game. A
        // shorter string or a non-digit throws here.
        lvl = int.Parse(lvl_shop.Substring(2, 1));
    }
    // Fait spawn les objets coca et piège en fonction de la variable game
    IEnumerator SpawnObject()
    {
        // The outer loop polls every 0.1 s so spawning resumes whenever game3 becomes true again.
        while (true)
        {
            //Délais avant le premier spawn à partir du start
            yield return new WaitForSeconds(0.1f);
            //Boucle de jeu
            while (game3)
            {
                //Délais entre les spawn
                yield return new WaitForSeconds(1.5f);
                //Empeche les ennemi de tourner en même temps que le joueur
                rotation = player.rotation;
                //spawn
                InstantOut(bidon);
                //délais avant le deuxième spawn pour correspondre aux sprites
                yield return new WaitForSeconds(1.5f);
                //Empeche les ennemi de tourner en même temps que le joueur
                rotation = Quaternion.Euler(0, 0, 0);
                // Only levels 2 and 3 add a third spawn per cycle, lengthening the cycle from 3 s
                // to 4.5 s.
                InstantOut(botte);
                //conditions si shop upgrade
                if (lvl == 2)
                {
                    //délais avant le deuxième spawn pour correspondre aux sprites
                    yield return new WaitForSeconds(1.5f);
                    //Empeche les ennemi de tourner en même temps que le joueur
                    rotation = Quaternion.Euler(0, 0, 0);
                    InstantOut(botte);
                }
                if (lvl == 3)
                {
                    //délais avant le deuxième spawn pour correspondre aux sprites
                    yield return new WaitForSeconds(1.5f);
                    //Empeche les ennemi de tourner en même temps que le joueur
                    rotation = Quaternion.Euler(0, 0, 0);
                    InstantOut(botte);
                }
            }
        }
    }
    //Spawner les objets en dehors de l'écran et bloquer le spawn en fonction du player
    private void InstantOut(GameObject bidon_botte)
    {
        //Variable de la position minimal et maximal du spawn sur l'axe y
        var min = player.position.y - 1.3f;
        // The band of 1.3 units on each side of the player is kept free of spawns.
        var max = player.position.y + 1.3f;
        //Variable de la ligne de spawn en fonction de la position du joueur sur l'axe Y
        var minimum = 4.9f + min;
        // maximum is the height of the strip above the band and minimum that of the strip below,
        // measured against the 4.9 edge.
        var maximum = 4.9f - max;
        //Variable de la zone de détection du player pour eviter un spawn
        var range = maximum + minimum;

        //donne une position random entre deux position hors de l'écran au dessus du joueur 
        //Si ce n'est pas dans la zone de détection du joueur  
        float numero = Random.Range(0f, range);
        // Picks a strip in proportion to its height; e.g. player at y 0 gives 3.6 and 3.6, so each
        // strip is equally likely.
        if (numero > maximum)
        {
            Instantiate(bidon_botte, new Vector2(Random.Range(-2.9f, 2.9f), Random.Range(-4.9f, min)), rotation);
        }
        else //Position aléatoir au dessous du joueur si ce n'est pas dans la zone de détection
        {
            Instantiate(bidon_botte, new Vector2(Random.Range(-2.9f, 2.9f), Random.Range(max, 4.9f)), rotation);
        }
    }
    //Variable boolean pour faire spawn objet
    public static void LaunchTime()
    {
        game3 = true;
    }
}
