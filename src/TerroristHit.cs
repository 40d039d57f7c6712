using UnityEngine;

/// <summary>
/// Marks the target as hit: the level is won, it stops moving and is destroyed after 3 seconds.
/// </summary>
public class TerroristHit : MonoBehaviour
{
    //terrorist animation
    [SerializeField]
    private Animation anim;
    //check is terrorist dead.
    private bool isdead;
    //gameobject of the level begean
    [SerializeField]
    private GameObject enter;
    //death animation of the terroristE
    [SerializeField]
    private string deathanim= "death"; 

    void Start()
    {
    }
    
    /// <summary>
    /// use to inform the terorist hit by the bullet
    /// </summary>
    /// <param name="hit">Rayshit from the sprint gun</param>
    public void OnHit(RaycastHit hit)
    {
        // The isdead guard keeps repeat hits from replaying the death animation or calling Stop
        // again.
        if (!isdead)
        {
            //win the level
            GameManager.islevelWin = true;

            //stop movement of the hovemover
            anim.gameObject.GetComponent<hoMove>().Stop();
            //check the gameobject reference null or not
            if (enter)
            {
                //remove the gameobject reference from heirarchy
                enter.SetActive(false);
            }
            //play the animation
            anim.Play(deathanim);
            //destroy terrorist
            Destroy(anim.gameObject, 3f);
            //set boolean
            isdead = true;
        }
    }
}
