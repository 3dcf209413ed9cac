using UnityEngine;
using UnityEngine.UI;

public class Control : MonoBehaviour
{   
    public Invade Invade;
    public Sprite[] sprites;
    private Image image;
    // Start is called before the first frame update
    void Start()
    {
        image = GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        if(!Invade.invade){image.sprite = sprites[0];}
        if(Invade.invade){image.sprite = sprites[1];}
    }
}
