using UnityEngine;

/// <summary>
/// Turned by calling enemyCannonUpdate.
/// </summary>
public class EnemyTruckCannon : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    //Rotate the cannon so that it faces the player
    public void enemyCannonUpdate()
    {
        //Calculate the direction 
        // lookVec points from the player to the cannon, and there must be a Player-tagged object
        // with a Rigidbody2D.
        Vector3 lookVec = new Vector3(this.GetComponent<Rigidbody2D>().position.x - GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody2D>().position.x, this.GetComponent<Rigidbody2D>().position.y - GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody2D>().position.y, 0f);
        // For example, a lookVec of (0, -1) gives a Z angle of -90 degrees.
        this.GetComponent<Transform>().eulerAngles = new Vector3(0, 0, Mathf.Atan2(lookVec.y, lookVec.x) * Mathf.Rad2Deg);
    }
}
