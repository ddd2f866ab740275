/*
 * An options panel with empty Start and Update; Destroy removes its object.
 */
using UnityEngine;

public class AOptions : MonoBehaviour {

    void Start()
    {
    }

    void Update()
    {
    }


    public void Destroy()
    {
        Destroy(gameObject);
    }

}
