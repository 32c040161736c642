using UnityEngine;

/// <summary>
/// Turned by calling enemyCannonUpdate; Start does nothing, so nothing rotates on its own.
/// </summary>
public class EnemyCannon : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    //Rotate the cannon so that it faces the player
    public void enemyCannonUpdate()
    {
        //Calculate the direction 
        // lookVec points from the player to the cannon. It needs an object tagged Player that has
        // a Rigidbody2D.
        Vector3 lookVec = new Vector3(this.GetComponent<Rigidbody2D>().position.x - GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody2D>().position.x, this.GetComponent<Rigidbody2D>().position.y - GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody2D>().position.y, 0f);
        // Atan2 turns the vector into a Z angle in degrees, e.g. lookVec (-1, 0) gives 180.
        this.GetComponent<Transform>().eulerAngles = new Vector3(0, 0, Mathf.Atan2(lookVec.y, lookVec.x) * Mathf.Rad2Deg);
    }
}
