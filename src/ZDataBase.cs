/*
 * Holds static text and number tables for the game's twelve levels, in French and English.
 * SelectGoodLanguage points the three public arrays at one language's set, chosen from the device
 * language. Callers then read descriptions by level index and by hero upgrade without caring which
 * language is active. The numeric tables are not language dependent and sit beside the text in the
 * same twelve-entry layout.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


/// <summary>
/// All members are static, so the attribute has no effect on them; Unity serializes instance fields
/// only.
/// </summary>
[System.Serializable]
public class ZDataBase
{
    /// <summary>
    /// These start empty, so reading any entry before SelectGoodLanguage runs throws an index
    /// exception.
    /// </summary>
    public static string[] level_solo_description = new string[0];
    public static string[] level_multi_description = new string[0];
    /// <summary>
    /// Rectangular two-dimensional array: every row has the same number of columns.
    /// </summary>
    public static string[,] heros_description = new string[0, 0];

    /// <summary>
    /// Twelve solo-mode texts in level order, zero-based. Entry 7 describes repeating sequences, as
    /// BLevel8 does, and entry 8 describes catching money, as BLevel9 does. So the index is the
    /// level number minus one.
    /// </summary>
    public static string[] level_solo_description_french = { "Notre paysan Hubert a faim, les poules t'attendent, et tu as du travail !!! Déplume un maximum de poules, en cliquant sur le rond dans le temps imparti !",
        "Hubert t'attends pour se chauffer, la hâche à la main : tu vas devoir trier ses affaires le plus rapidement possible, clique sur l'objet correspondant à l'objet central. Dépêche-toi !",
        "Hubert est de retour, sa mission est de collecter un maximum de botte de foin. Mais attention : les bidons d'essence feront exploser ton tracteur, tâches de ne pas les toucher. Bonne chance !",
        "Pour être un bon chirurgien, il faut être précis ! Yvan a besoin de toi ! Appuye sur l'écran au bout de 10 secondes pour le sauver, à toi de chronométrer dans ta tête. Sa famille compte sur toi !",
        "Un pompier est amnésique, il a besoin de ses affaires pour retourner aller sauver Yvan, il ne se souviens jamais de l'avant-dernière image, retrouve la rapidement dès que la suite s'arrète. ",
        "Aujourd'hui les véhicules ne s'arrêtent pas ! Hubert doit les éviter pour ne pas perdre la vie. Passe de gauche à droite en cliquant sur la gauche ou la droite de ton écran.",
        "Un voleur a pris des clés dans plusieurs chambres d'un château ! Mais il ne connait plus le nombre de clés ! Aide-le à toutes les compter pour qu'il puisse voler Hubert!",
        "Hubert ne comprend pas les signes des religions, sauras-tu lui répeter les suites de maître Hakuin qui te meneront au cieux ? Retiens les suites et répete les dans le bon ordre.",
        "Le capital de ton exploitation s'envole ! Tes coffres sont plein et ton argent déborde de partout ! Attrape toutes les liasses, tous les billets et toutes les pièces mais si tu les manques, c'est la fin, tu es ruiné !",
        "Ginette a trop mangé de grain, elle est envoyé en enfer ! Aide-la à s'en sortir pour qu'elle finisse ses jours au paradis ! Evite les pics en sautillant. Hubert compte sur toi pour la sauver !",
        "Hubert se paye un billet pour Mars. Appuie de chaque côté de l'écran pour déplacer la fusée dans l'espace et éviter les ennemis. Tu gagnes des points en tuant les aliens.",
        "Bienvenue dans le dernier niveau de Hubest, BRAVO ! Ce coup-ci, il n'y a plus de consignes, la solution se trouve dans les niveaux précédents. Hubert est dépassé par les évènements, débrouille-toi !"};
    /// <summary>
    /// Twelve multiplayer texts in level order; entries 7 to 11 hold only "...". The array keeps
    /// the same length as the solo array, so one index works for both.
    /// </summary>
    public static string[] level_multi_description_french = { "Tout comme le niveau 1 du mode SOLO, vous devez tuer le maximum de poule en tapant directement dessus cette fois-ci ! BANZAI!!!",
        "Appuyez sur l'objet correspondant. En cas de bonne réponse, vous gagnez un point mais si la réponse est incorecte, vous perdez deux points ! A chacun sa stratégie !",
        "Deux tracteurs se bousculent ! Le but est d'accumuler 10 bottes de foin. Mais attention, chaque bidon d'essence vous fait perdre 2 bottes de foin ! Qui sera le meilleur pilote ...",
        "Qui saura être le plus ponctuel ... Appuyez au plus proche de 0 pour remporter la partie ! Attention de ne pas vous laisser distraire.",
        "Le plus intelligent gagnera surement, votre réputation est en jeu ! Relevez le plus rapidement l'avant-dernière image mais ne vous trompez pas car vous perdez 2 points.",
        "Niveau 6.",
        "Maintenant, il y a deux voleurs ! A vous de compter les clés plus vite que votre adversaire. Si le compte n'est pas bon, le nombre de points perdus est alors égale au nombre de clés.",
        "...","...","...","...","..."};
    /// <summary>
    /// Twelve rows by three upgrade texts, one row per level in the same order as the level arrays.
    /// Row 7 matches what BLevel8 changes at upgrade levels 1, 2 and 3. Shorter runs come from
    /// alea_nb_rep 2 → 1.5, a shorter pause from temps_arret 0.5 → 0.2, and faster flashes from
    /// temps_fonce 0.8 → 0.4. Row 8's third text matches BLevel9's night colours at level 3. The
    /// final row is three empty strings to keep the shape.
    /// </summary>
    public static string[,] heros_description_french = { {"1/ les poules lachent des oeufs", "2/ 2 secondes de plus", "3/ le couteau tue deux poules !"},
                                                        {"1/ une chance en cas d'erreur", "2/ - 1 point en cas d'erreur", "3/ 5 secondes de plus !"},
                                                        {"1/ les virages sont plus souples", "2/ plus de bottes de foin", "3/ le tracteur accélère !"},
                                                        {"1/ décoloration plus courte", "2/ 10 - 2 = 8 secondes", "3/ 10 - 4 = 6 secondes !"},
                                                        {"1/ 5 secondes pour répondre", "2/ le nombre d'images diminue", "3/ les images défilent moins vite"},
                                                        {"1/ le policier rétrécit", "2/ plus de rapidité de déplacement", "3/ le temps accélère !"},
                                                        {"1/ 5 secondes de plus", "2/ moins de clés par manche", "3/ 5 points bonus par manche !"},
                                                        {"1/ les suites sont plus simples", "2/ temps intermédiaire diminué", "3/ la série s'accélère"},
                                                        {"1/ les billets valent 5 points", "2/ les liasses valent 10 points", "3/ Il fait nuit !"},
                                                        {"1/ ton saut se raccourcit", "2/ les lumières s'envolent ...", "3/ pics moins fréquents !"},
                                                        {"1/ ton vaisseau accélère", "2/ des rockets plus performantes", "3/ moins d'ennemis !"},
                                                        {"", "", ""} };

    /// <summary>
    /// English counterpart of the French solo texts. It must keep the same length and order,
    /// because SelectGoodLanguage swaps one array for the other and callers keep their indices.
    /// </summary>
    public static string[] level_solo_description_english = { "Our farmer Hubert is hungry, the chickens wait you, and you've got a lot of work !!! Click on the button to kill so much chickens as you can ! Good luck !",
        "Hubert wait you to warm up, an axe in his hand : you have to sort his luggages rapidly as possible, click on the right object to go on ! Horry up !",
        "Hubert is back, his purpose is to collect haystack as much as possible. But attention : the fuel can will destroy your tractor, don't touch them. Take care !",
        "To be a good surgeon, you must be precise ! Yvan needs your help ! Touch th screen at the end of the 10 secondes to save him. Count in your head ! His family count on you !",
        "A fireman is anmesic, he needs his possessions to go back and save Yvan, he never remember from the second last image, find it fastly when the suite stops. ",
        "Today, the cars don't stop ! Hubert must dodge them to stay alive. Go right and left by clicking on the sides of your screen.",
        "A stealer took many keys of castle's bedrooms ! But he don't remember how many ! Help him to count them.",
        "Hubert don't know the religious signs, will you know repeat the series of master Hakuin ? Remember them and repeat them in a good order.",
        "The capital of your farm is flying away ! Your chests are full of money ! Catch all of the roll of banknotes, all the banknotes and all the coins but if you miss them, it's the end !",
        "Ginette has eaten too much, she is going in hell ! Help her to get out so that she finish her life is paradise ! Dodge the spikes to stay alive. Hubert count on you to save her !",
        "Hubert buy a ticket to Mars. Press on each side of the screen to move your ship and dodge the enemies. The enemies will give you points.",
        "Welcome in the last level of Hubest ! CONGRATULATIONS ! This time, there is no-rules, the solution is in the past levels. Hubert is overtaken by events, figure it out yourself !"};
    /// <summary>
    /// English multiplayer texts, same length and order as the French array.
    /// </summary>
    public static string[] level_multi_description_english = { "As the first level in SOLO mode, you have to kill chickens as much as possible in touch directly the chicken ! BANZAI!!!",
        "Press on the good object. If you're right, you earn 1 point but if you're wrong, vous perdez deux points ! Each player has his strategy !",
        "Two tractors crowd each other ! The goal is to collect 10 haystacks. But attention, each gas can make you lose 2 haystack ! Who will be the best driver ...",
        "Who will be one-time ... Press the screen on 0 second to win ! Attention to don't be absent-minded.",
        "The winner will probably be the more intelligent of you, your reputations are called into question ! Press fastly on the second last image but don't make mistakes, it will cost 2 points.",
        "Level 6.",
        "Now, there is two stealer ! You have to count the key faster than your opponent. If you make a mistake, you will lose many points.",
        "...","...","...","...","..."};
    /// <summary>
    /// English upgrade texts, twelve rows by three like the French table. An index valid in one is
    /// valid in the other.
    /// </summary>
    public static string[,] heros_description_english = { {"1/ the chickens make eggs", "2/ 2 more seconds", "3/ the knife kill 2 chickens"},
                                                        {"1/ one more chance", "2/ -1 point on error", "3/ 5 more seconds !"},
                                                        {"1/ the turns are flexibler", "2/ more haystacks", "3/ the tractor accelerates !"},
                                                        {"1/ the fade is shorter", "2/ 10 - 2 = 8 seconds", "3/ 10 - 4 = 6 seconds !"},
                                                        {"1/ 5 seconds to answer", "2/ less pictures", "3/ images go more slowly"},
                                                        {"1/ policeman is smaller", "2/ you go faster", "3/ time is accelerating"},
                                                        {"1/ 5 more seconds", "2/ less key by set", "3/ 5 bonus points by set !"},
                                                        {"1/ the series are easier", "2/ less intermediate time", "3/ the serie is accelerating"},
                                                        {"1/ the banknote give 10 points", "2/ roll of banknotes give 50", "3/ this is night  !"},
                                                        {"1/ the jump is smaller", "2/ the light disappear ...", "3/ less hitting spike"},
                                                        {"1/ your spaceship is accelerating", "2/ the rockets are better", "3/ less enemies !"},
                                                        {"", "", ""} };


/// <summary>
/// Twelve rows of three integers, laid out like the upgrade text tables: one row per level, one
/// column per upgrade. The last row holds 1000 in all three columns.
/// </summary>
public static int [,] score_unblock_heros = { {55, 80, 100},
                                                         {24, 39, 33},
                                                         {6, 10, 15},
                                                         {800, 880, 950},
                                                         {7, 13, 19},
                                                         {20, 32, 41},
                                                         {70, 90, 125},
                                                         {10, 22, 32},
                                                         {250, 350, 550},
                                                         {30, 72, 95},
                                                         {25, 38, 52},
                                                         {1000, 1000, 1000} };

    /// <summary>
    /// Twelve integers, one per level in level order. They rise from 0 at index 0 to 10000 at index
    /// 11.
    /// </summary>
    public static int [] score_to_reach = {0,
                                            432,
                                            1026,
                                            2700,
                                            4400,
                                            5300,
                                            6000,
                                            7000,
                                            8200,
                                            8250,
                                            9120,
                                            10000};




    /// <summary>
    /// Sets all three public arrays together from one language so they never mix languages. Only
    /// French maps to the French tables; any other system language gets English.
    /// </summary>
    public static void SelectGoodLanguage()
    {

        SystemLanguage lang = Application.systemLanguage;
        switch(lang)
        {
            case SystemLanguage.French:
                    // Array assignment copies a reference, not the contents, so writes through
                    // either name change the same table.
                    level_solo_description = ZDataBase.level_solo_description_french;
                    level_multi_description = ZDataBase.level_multi_description_french;
                    heros_description = ZDataBase.heros_description_french; 
                    break;

            default :

                    level_solo_description = ZDataBase.level_solo_description_english;
                    level_multi_description = ZDataBase.level_multi_description_english;
                    heros_description = ZDataBase.heros_description_english;
                    break;

        }
    }

}
