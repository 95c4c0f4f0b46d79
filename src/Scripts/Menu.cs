/*
 * Starts the game from the menu: the configured key or Return plays a sound and loads scene 1.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

    public KeyCode start_Button;

    void Update()
    {
        if(Input.GetKeyDown(start_Button) || Input.GetKeyDown(KeyCode.Return))
        {
            GetComponent<AudioSource>().Play();
            Application.LoadLevel(1);
        }
    }
}
