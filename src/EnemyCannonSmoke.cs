/*
 * Each frame turns the smoke to the angle of the vector from the player to itself, and Destroy
 * removes its whole game object.
 */
using UnityEngine;

public class EnemyCannonSmoke : MonoBehaviour
{


    void Update()
    {
        Vector3 lookVec = Vector3.zero;

        try
        {
            lookVec = new Vector3(this.GetComponent<Rigidbody2D>().position.x - GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody2D>().position.x, this.GetComponent<Rigidbody2D>().position.y - GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody2D>().position.y, 0f);
        }
        catch
        {
            // If the player or a Rigidbody2D is missing, the zero vector gives Atan2(0, 0) = 0, so
            // the rotation resets to 0 degrees.
            lookVec = new Vector3(0, 0, 0);
        }
        this.GetComponent<Transform>().eulerAngles = new Vector3(0, 0, Mathf.Atan2(lookVec.y, lookVec.x) * Mathf.Rad2Deg);
    }

    public void Destroy()
    {
        Destroy(gameObject);
    }

}
