using UnityEngine;

/// <summary>
/// Marks a civilian as a hit target and fails the level when the civilian is shot.
/// </summary>
public class CivillianHit : MonoBehaviour 
{
    //animation for the civillian
    Animation anim;
    //boolen used to check if the civilian is dead
    bool isdead;
    // serialized blood object
    [SerializeField]
    private GameObject blood;
    //civilian rigidbody
    private Rigidbody rb;
    //civilian capsule collider
    private CapsuleCollider cac;

	// Use this for initialization
	void Start () 
    {
        //get animation
        anim = GetComponent<Animation>();
        //add rigidbody to the civilian
        rb = gameObject.AddComponent<Rigidbody>();
        //get capsule collider
        cac = GetComponent<CapsuleCollider>();
        //tag of the civilian
        gameObject.tag = "Civillian";
        //turn off rigidbody gravity
        rb.useGravity = false;
        //make iskinematic true
        rb.isKinematic = true;
        //default capsule radius
        cac.radius = 0.35f;
    }

    /// <summary>
    /// call when you hi the civilian
    /// </summary>
    /// <param name="hit"></param>
    public void OnHit(RaycastHit hit)
    {
        // Guards against a second hit replaying the death animation and spawning more blood during
        // the 3 second delay before destroy.
        if (!isdead)
        {
            //if hoMove found in the active civilian
            if (gameObject.GetComponent<hoMove>() != null)
            {
                //stop the civilian
                gameObject.GetComponent<hoMove>().Stop();
            }
            //play dead animation
            anim.Play("death01");
            //check the corresponding player prefs value of blood and show the blood
            if (PlayerPrefs.GetInt("Blood", 0) == 1)
            {
                // Blood is spawned at the hit point only when the Blood preference is 1, and it is
                // removed after 2.5 seconds.
                GameObject blood2 = Instantiate(blood, hit.point, Quaternion.identity) as GameObject;
                Destroy(blood2, 2.5f);
            }
            
            //level failed
            GameManager.islevelfailed = true;
            //destroy the civllian
            Destroy(gameObject,3f);
            //set boolen to check if the character is dead
            isdead = true;
        }
    }
}
