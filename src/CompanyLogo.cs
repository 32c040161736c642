using UnityEngine;
public class CompanyLogo : MonoBehaviour {
    private bool canFade;
    private Color alphaColor;
    private float timeToFade = 1.5f;
    // Start is called before the first frame update
    void Start()
    {
        canFade = false;
        alphaColor = GetComponent<SpriteRenderer>().material.color;
        // The target keeps the starting RGB and takes alpha to zero.
        alphaColor.a = 0f;
    }

    // Update is called once per frame
    void Update()
    {

        if (canFade) {
            // Each frame moves a fixed fraction of the remaining gap, about 2.5% at 60 fps. Alpha
            // eases toward zero without reaching it exactly.
            GetComponent<SpriteRenderer>().material.color = Color.Lerp(GetComponent<SpriteRenderer>().material.color, alphaColor, timeToFade * Time.deltaTime);
        }

    }

    public void mustFade(){
        canFade = true;
    }
}
