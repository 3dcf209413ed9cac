using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TitleText : MonoBehaviour
{
    //Calls for Varibles from Main Conductor Script
    public Invade Invade;
    private GameObject[] title;
    private GameObject Mcamera;
    private GameObject controls;

    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Text>().text = ""; //clear intial
        controls = GameObject.FindWithTag("Controls");
        controls.SetActive(false); //deactivate controls!
        StartCoroutine(WaitText());
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown("space"))
        {
            GetComponent<Text>().text = ""; //clear text
            Mcamera = GameObject.FindWithTag("MainCamera");
            Mcamera.GetComponent<Animator>().enabled = false; //Kill ya!  Then throw under bus!
            GetComponent<AudioSource>().Stop();
            title = GameObject.FindGameObjectsWithTag("Title");
            foreach (GameObject t in title)
                t.SetActive(false);
            controls.SetActive(true); //ACTIVATE CONTROLS
        }
    }

    //Since everything in unity is super complicated in a simple seeming way...
    //Here's 2 animation "Coroutines" well really idle / overlapping function call functions

    public IEnumerator WaitText()
    {
        while (true)
        {
            yield return new WaitForSeconds(10f);
            StartCoroutine(TextBlink());
        }
    }
    //Makes text blink!
    public IEnumerator TextBlink()
    {
        while (true)
        {
            GetComponent<Text>().text = "Press Spacebar to Start";
            yield return new WaitForSeconds(1f);
            GetComponent<Text>().text = "";
            yield return new WaitForSeconds(1f);
        }
    }
}
