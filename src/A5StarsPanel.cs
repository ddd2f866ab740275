/*
 * Shows a prompt whose texts switch to French when the system language is French, opens a store
 * page on request, and can be closed only after that page was opened.
 */
using UnityEngine;
using UnityEngine.UI;

public class A5StarsPanel : MonoBehaviour {

    public Text title_text;
    public Text description_text;

    private bool pressed_bool;

	// Use this for initialization
	void Start () {
        pressed_bool = false;

        if(Application.systemLanguage == SystemLanguage.French){
            title_text.text = "amelioration";
            description_text.text = "Donne 5 étoiles à Huway\nsur le play store\n pour débloquer ce héros.";
        }

    }
	

    public void Destroy(){
        // Does nothing until OpenPlayStore has run.
        if(pressed_bool)
            Destroy(gameObject);
    }

    public void OpenPlayStore()
    {
        Application.OpenURL("market://details?id=com.wellafen.hubest");
        pressed_bool = true;
    }

}
