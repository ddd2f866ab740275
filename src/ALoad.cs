/*
 * Handles the start-screen mode choice: each mode button stores solo or multiplayer in
 * ZGameManager.solo, enables the AMenu component on the object named MenuPanel, then removes this
 * object. Start caches Canvas so Instant can parent spawned panels under it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ALoad : MonoBehaviour {

    public GameObject menu_panel;
    private GameObject spawn_panel;
    private GameObject canvas;

    // Use this for initialization
    void Start () {
        canvas = GameObject.Find("Canvas");
    }

    private void Instant(GameObject panel) {
        spawn_panel = Instantiate(panel);
        spawn_panel.transform.SetParent(canvas.transform, false);

    }

    public void SoloMode()
    {
		ZGameManager.solo = true;
        GameObject.Find("MenuPanel").GetComponent<AMenu>().enabled = true;
        Destroy(this.gameObject);
    }


    public void MultiMode()
    {
		ZGameManager.solo = false;
        GameObject.Find("MenuPanel").GetComponent<AMenu>().enabled = true;
        Destroy(this.gameObject);
    }

}
