using UnityEngine;

public class ColourChange : MonoBehaviour
{
    public static SpriteRenderer spriteRenderer;
    public static Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        anim = GetComponentInParent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {   
        
    }
    public static void ChangeSprite()
    {
        string _name = BlockSpawner.colour.ToString().Substring(6);
        _name = _name.Substring(0, _name.Length - 21);
        if(anim != null){
            anim.SetTrigger(_name);
        }
    }
}
