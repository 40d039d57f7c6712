using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Goes straight on to scene 1 as soon as this scene starts.
/// </summary>
public class Loading : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
        // Scene 1 is the menu that also holds the level list.
        SceneManager.LoadScene(1);
	}
	
	// Update is called once per frame
	void Update () 
    {
	}
}
