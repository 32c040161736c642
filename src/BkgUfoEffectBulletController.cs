using UnityEngine;

public class BkgUfoEffectBulletController : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Removed once below y = -80, whether or not it is still visible.
        if(GetComponent<Transform>().position.y < -80)
        {
            Destroy(gameObject);
        }
    }
}
