/*
 * Holds the start, end and buy canvases and exposes a static Instance, so gameplay scripts can
 * hide the start screen and show the end and buy screens; Start hides end and buy.
 */
using UnityEngine;

public class canvas : MonoBehaviour {
    public Canvas begin;
    public Canvas end;
    public Canvas buy;
    public static canvas Instance;

	// Use this for initialization
	void Start () {
       Instance = this;
       end.enabled=false;
       buy.enabled=false;
	}
	public void HideStartCanvas()
    {
        begin.enabled = false;
    }
    public void endgame()
    {
       end.enabled = true;
    }
    public void buyit()
    {
       buy.enabled = true;
    }
	// Update is called once per frame
	void Update () {
		
	}
}
