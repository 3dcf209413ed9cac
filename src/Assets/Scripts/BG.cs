/*
 * Scales this background sprite once at start so it covers the main orthographic camera's view,
 * then moves it to a fixed position.
 */
using UnityEngine;

public class BG : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        SpriteRenderer Background = GetComponent<SpriteRenderer>();

        float height = Camera.main.orthographicSize * 2;

        Vector2 screen = new Vector2(Camera.main.aspect * height, height);

        Vector2 spriteSize = Background.sprite.bounds.size;

        Vector2 scale = transform.localScale;        

        // The wider screen axis sets the factor: with size 10 and aspect 1.6 the view is 32 by 20,
        // so an 8-wide sprite is scaled by 4.
        if(screen.x >= screen.y){
            scale *= screen.x / spriteSize.x;
        }
        else{
            scale *= screen.y / spriteSize.y;
        }

        transform.position = new Vector2(4.28f, 6.8f);

        transform.localScale = scale;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
