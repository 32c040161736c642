using UnityEngine;

/// <summary>
/// Defines no behaviour. Attaching it to an object has no effect.
/// </summary>
public class ImageAnimation : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
