/*
 * Handles the menu buttons. They toggle the 3D and sound flags on controlmanager, update the
 * sprites and store the choice, reload the current scene, open the buy canvas, open a store page,
 * and share an image on Android. Start replays the stored choices by calling the same toggles;
 * this relies on controlmanager's flags starting true, so that one call turns a flag off.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class button : MonoBehaviour
{
    public GameObject soundToggle;
    public GameObject threedToggle;
    public GameObject background;
    public Sprite threedOnSprite;
    public Sprite threedOffSprite;
    public Sprite soundOnSprite;
    public Sprite soundOffSprite;
 

    
    public void order(GameObject x)
    {
        // The background is moved after x, so when both share a parent the background ends up
        // first and x second.
        x.transform.SetAsFirstSibling();
        background.transform.SetAsFirstSibling();

    }
    // Use this for initialization
    void Start()
    {
        // A stored 0 means off. A missing key reads as 1, so nothing is toggled on first run.
        if (PlayerPrefs.GetInt("3d", 1) == 0)
        {
            threed();
        }
        if (PlayerPrefs.GetInt("sound", 1) == 0)
        {
            soundoff();
        }
    }
    public void threed()
    {
        // Each call flips the current flag, so threed and soundoff act as toggles rather than
        // setters, and the stored value follows the new state.
        if (controlmanager.control.threed)
        {
            controlmanager.control.threed = false;
            threedToggle.GetComponent<Image>().sprite = threedOffSprite;
            PlayerPrefs.SetInt("3d",0);
        }
        else
        {
            controlmanager.control.threed = true;
            threedToggle.GetComponent<Image>().sprite = threedOnSprite;
            PlayerPrefs.SetInt("3d", 1);
        }
    }
    public void replay()
    {
        int i=SceneManager.GetActiveScene().buildIndex;
        // These static flags survive LoadScene, so they are reset by hand before reloading.
        // Without this, end would stay true and input would ignore every tap.
        controlmanager.penhien = false;
        controlmanager.quay = true;
        controlmanager.end = false;

        SceneManager.LoadScene(i, LoadSceneMode.Single);
    }
    public void buy()
    {
        canvas.Instance.buyit();
    }
    public void rate()
    {
        Application.OpenURL("market://details?id=com.Company.elvarex");  
    }
    public void soundoff()
    {
        if (controlmanager.control.sound)
        {
            controlmanager.control.sound = false;
            soundToggle.GetComponent<Image>().sprite = soundOffSprite;
            PlayerPrefs.SetInt("sound", 0);
        }
        else
        {
            controlmanager.control.sound = true;
            soundToggle.GetComponent<Image>().sprite = soundOnSprite;
            PlayerPrefs.SetInt("sound", 1);
        }
    }
    /// <summary>
    /// Builds an Android ACTION_SEND intent for a JPEG at a fixed file path, handed on as the
    /// content URI the media store gives it, and starts it from Unity's current activity; this
    /// works only on Android.
    /// </summary>
    public void share()
    {
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

        AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
        AndroidJavaClass mediaClass = new AndroidJavaClass("android.provider.MediaStore$Images$Media");
        string imageUri = mediaClass.CallStatic<string>("insertImage", currentActivity.Call<AndroidJavaObject>("getContentResolver"), "/sdcard/expl.jpg", "expl", "");
        AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", imageUri);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
        intentObject.Call<AndroidJavaObject>("setType", "image/jpeg");

        currentActivity.Call("startActivity", intentObject);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
