/*
 * EndAnimLoad swaps the animated image for the mode-choice object by activating one and
 * deactivating the other.
 */
using UnityEngine;
using UnityEngine.UI;

public class ALoadAnimImage : MonoBehaviour {

    public GameObject animateImage;

    public GameObject modeChoice;

    public void EndAnimLoad()
    {
        modeChoice.SetActive(true);
        animateImage.SetActive(false);
    }
}
