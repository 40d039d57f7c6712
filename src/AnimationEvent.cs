using UnityEngine;

/// <summary>
/// Holds an object that an animation event switches on by calling Enable at a chosen frame.
/// </summary>
public class AnimationEvent : MonoBehaviour
{
    //Gameobject for the text animation
    [SerializeField]
    private GameObject text;

	// Use this for initialization
	void Start () 
    {
	
	}
	
    /// <summary>
    /// Animationevent used to show the Text.
    /// </summary>
	public void Enable()
    {
        text.SetActive(true);
    }
}
