/*
 * Runs a timed splash screen from Invoke delays counted from Start. The logo and text start
 * invisible. At 1 s the cube hides and the text fades in, with the logo following 1.5 s later. The
 * loading object appears at 5 s, and the menu scene loads at 10 s.
 */
using UnityEngine;

public class LoadingScript : MonoBehaviour {


    public float smallCubeMoveSpeed;
    public GameObject smallCube;
    public GameObject logo;
    public GameObject logoText;
    public GameObject loading;




	// Use this for initialization
	void Start () 
    {

        // A time of 0 applies alpha 0 at once, so nothing shows before the later fade-in.
        iTween.FadeTo(logo, iTween.Hash("alpha",0,"time",0));
        iTween.FadeTo(logoText, iTween.Hash("alpha",0,"time",0));
        loading.gameObject.SetActive(false);
        
        Invoke("CubeMove", 1f);
        Invoke("LoadLoading", 5f);
        Invoke("LoadGame", 10f);


	}
	
	// Update is called once per frame
	void Update () 
    {


	}

    void LoadLoading()
    {

        loading.gameObject.SetActive(true);


    }

    void CubeMove()
    {
        smallCube.gameObject.SetActive(false);
        iTween.FadeTo(logoText, iTween.Hash("alpha", 1, "time", 2));
        // The logo's delay means it finishes fading at 3.5 s after CubeMove, 1.5 s after the text.
        iTween.FadeTo(logo, iTween.Hash("alpha",1, "time",2, "delay",1.5));


    }
    

    void LoadGame()
    {

        Application.LoadLevel("MenuScene");
    }
}
