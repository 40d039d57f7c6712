using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Fails the level when this object enters a trigger tagged Enter.
/// </summary>
public class Terrorist : MonoBehaviour 
{
	// Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// Ontriggerenter function where the enter the level trigger in the level bigean
    /// use to fail the level if terrorist reached to the level begean
    /// </summary>
    /// <param name="col"></param>
    private void OnTriggerEnter(Collider col)
    {
        // Any collider tagged Enter sets the fail flag; GameManager shows the fail panel 2 seconds
        // later.
        if (col.gameObject.tag == "Enter")
        {
            //fail the level
            GameManager.islevelfailed = true;
        }
    }
}
