using UnityEngine;
using UnityEngine.UI;

public class Bonus : MonoBehaviour
{
    public Invade Invade;
    public Text BonusUI;
    // Start is called before the first frame update
    void Start()
    {
        BonusUI = GetComponent<Text>();
        GetComponent<Text>().enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(Invade.bonus && Invade.overallScore < Invade.targetScore)
        {
            BonusText();
        }
    }
    public void BonusText()
    {
        GetComponent<Text>().enabled = true;
        Time.timeScale = 0;
        Invoke("HideText", 1.5f);
    }
    public void HideText()
    {
        GetComponent<Text>().enabled = false;
        Invade.bonus = false;
        Time.timeScale = 1;
    }
}
