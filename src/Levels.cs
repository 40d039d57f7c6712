using UnityEngine;

/// <summary>
/// Shows the locked sprite on a level button whose LevelNumber is above the stored LevelsUnlocked
/// count.
/// </summary>
public class Levels : MonoBehaviour 
{
    /// <summary>
    /// This varible contains the index for corresponding levels
    /// </summary>
    public int LevelNumber;
    /// <summary>
    /// This varible contains the sprite of the levels
    /// </summary>
    public Sprite Locked;
	void Start ()
    {
        // When the key is missing this reads 0, so every level shows as locked until the menu
        // stores the default of 1.
        if (PlayerPrefs.GetInt("LevelsUnlocked") < LevelNumber)
        {
            // Needs an Image on the same object, or this line throws.
            gameObject.GetComponent<UnityEngine.UI.Image>().sprite = Locked;
        }
    }
}
