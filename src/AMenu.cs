using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Menu panel, enabled by ALoad once a mode is chosen; opens the level, heroes, stats, options and
/// end panels into the canvas.
/// </summary>
public class AMenu : MonoBehaviour {

    // 1-based number of the level whose panel is open.
    public static int levelInt;
    // The menu's hero upgrade arrow, updated by AHeros_Uprade.
    public static GameObject arrow_menu;

    public GameObject level_solo_panel;
    public GameObject level_multi_panel;
    public GameObject heros_panel;
    public GameObject stats_panel;
    public GameObject options_panel;
    public GameObject end_panel;
    public GameObject arrow;

    private GameObject spawn_panel;
    private GameObject canvas;

    void Start () {
        canvas = GameObject.Find("Canvas");
        ZDataBase.SelectGoodLanguage();

        // First run: level 1 open, no hero star yet and an empty "SSSS.PPPP" record per level.
        if (!PlayerPrefs.HasKey("lvl_unblock")) {
            PlayerPrefs.SetString("lvl_unblock", "100000000000");
            PlayerPrefs.SetString("heros_lvl_update", "000000000000");
            PlayerPrefs.SetString("heros_lvl_max", "000000000000");
            for (int k = 1; k <= 12; k++) {
                PlayerPrefs.SetString("score" + k, "0000.0000");
            }
        }

        arrow_menu = arrow;
        CheckArrow();

        GameObject.Find("TotalPoints1").GetComponent<Text>().text = PlayerPrefs.GetInt("total_points_max").ToString();

        // Back from a game, its end panel opens.
        if (ZGameManager.level_played > 0) {
            Instant(end_panel);
        }
    }

    /// <summary>
    /// The button's name is its level number; the panel follows the chosen mode.
    /// </summary>
    public void LevelPanel(Button button) {
        levelInt = int.Parse(button.name);
        if (ZGameManager.solo) {
            Instant(level_solo_panel);
        } else {
            Instant(level_multi_panel);
        }
    }

    public void HerosPanel() {
        Instant(heros_panel);
    }

    public void StatsPanel() {
        Instant(stats_panel);
    }

    public void OptionsPanel() {
        Instant(options_panel);
    }

    /// <summary>
    /// The arrow shows when an unlocked hero's star cap is above its stars.
    /// </summary>
    public static void CheckArrow() {
        arrow_menu.SetActive(false);
        string lvl_update = PlayerPrefs.GetString("heros_lvl_update");
        string level_heros_max = PlayerPrefs.GetString("heros_lvl_max");
        string unlock = PlayerPrefs.GetString("lvl_unblock");
        for (int k = 0; k < 12; k++) {
            if (unlock.Substring(k, 1) == "1" && int.Parse(level_heros_max.Substring(k, 1)) > int.Parse(lvl_update.Substring(k, 1))) {
                arrow_menu.SetActive(true);
            }
        }
    }

    private void Instant(GameObject panel) {
        spawn_panel = Instantiate(panel);
        spawn_panel.transform.SetParent(canvas.transform, false);
    }

}
