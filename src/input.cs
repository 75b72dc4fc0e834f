/*
 * Turns a release of mouse button 0 that is not over a UI element into gameplay. The first such
 * release advances to the first fruit, fires a pen, plays the sound if it is enabled and hides the
 * start canvas. Later releases fire only while controlmanager.afterdead is set, and clear it, so a
 * new shot waits until the previous one is resolved. After the game ends, releases are ignored
 * unless allowInGameOver is set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class input : MonoBehaviour
{

    public AudioSource sound;
    public bool allowInGameOver=false;
    private EventSystem es;
    
    private bool begin = true;
    // Use this for initialization
    void Start()
    {

        sound = gameObject.GetComponent<AudioSource>();
        sound.Stop();
        es = EventSystem.current;

    
    }

    // Update is called once per frame
    void Update()
    {


        if (Input.GetMouseButtonUp(0) && !es.IsPointerOverGameObject())
        {
            if (controlmanager.end == false || allowInGameOver==true)
            {
                // Any selected UI object blocks the tap, even when the pointer is elsewhere.
                if (EventSystem.current.currentSelectedGameObject != null)
                    return;
                {
                    if (begin)
                    {
                        controlmanager.control.Advance();
                        controlmanager.control.Firepen();
                        if (controlmanager.control.sound)
                            sound.Play();
                        begin = false;
                        canvas.Instance.HideStartCanvas();
                    }
                    if (controlmanager.control.afterdead)
                    {
                        controlmanager.control.Firepen();
                        controlmanager.control.afterdead = false;
                    }
                }
            }
        }
    
    }
}
