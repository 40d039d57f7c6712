/*
 * Copies the "Sound" key into the Toggle on this object whenever it is enabled, then saves the
 * toggle back as 1 or 0 every frame.
 */
using UnityEngine;

public class SettingPanel : MonoBehaviour 
{
    public enum btnname 
    {
        Toggleaudio,
        ToggleMusic,
        Toggleblood
    }

    public btnname currrentname;
	// Use this for initialization
    void OnEnable()
    {
        // A missing key reads as 0, so the toggle starts off until "Sound" is saved.
        if (PlayerPrefs.GetInt("Sound",0) == 1)
        {
            gameObject.GetComponent<UnityEngine.UI.Toggle>().isOn =true;
        }
        else if (PlayerPrefs.GetInt("Sound", 0) == 0)
        {
            gameObject.GetComponent<UnityEngine.UI.Toggle>().isOn =false;
        }
    }

    void Update()
    {
        if (gameObject.GetComponent<UnityEngine.UI.Toggle>().isOn)
        {
            PlayerPrefs.SetInt("Sound",1);
        }
        else if (!gameObject.GetComponent<UnityEngine.UI.Toggle>().isOn)
        {
            PlayerPrefs.SetInt("Sound", 0);
        }
    }

    void OnDisable()
    {
    }
}
