/*
 * Destroys its own game object when killFireworks is called.
 */
using UnityEngine;

public class fireworksController : MonoBehaviour
{

    public void killFireworks()
    {
        Destroy(this.gameObject);
    }
}
