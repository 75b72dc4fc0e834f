/*
 * Builds the shop: six pen buttons under panel1 and five map buttons under panel2. Each is cloned
 * from the button prefab, wired to clickpen or clickmap with its index, and given an unlocked or
 * locked sprite from the stored "p" or "m" keys. Clicking an unlocked item stores it as "pen" or
 * "map" and reloads the scene, so customize applies it. Clicking a locked item buys it for 50 or
 * 200 coins when the stored balance is large enough.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Sprites are picked by button index, so pensData needs at least six entries and mapsData five.
/// </summary>
[System.Serializable]
public class button1
{
    public Sprite lockedSprite;
    public Sprite unlockedSprite;
    public int cost;
    public int point=200;
}
public class layout : MonoBehaviour
{

    public button1[] pensData;
    public button1[] mapsData;
    public GameObject panel1;
    public GameObject panel2;
    public GameObject button;
    // Use this for initialization
    void Start()
    {

        // These writes run on every Start, so items 0 to 2 of both kinds stay unlocked even if the
        // stored values were cleared.
        PlayerPrefs.SetInt("m1", 1);
        PlayerPrefs.SetInt("m2", 1);
        PlayerPrefs.SetInt("m0", 1);

        PlayerPrefs.SetInt("p1", 1);
        PlayerPrefs.SetInt("p2", 1);
        PlayerPrefs.SetInt("p0", 1);
        taobutton();

    }

    void taobutton()
    {
        for (int i = 0; i < 6; i++)
        {
        
            GameObject tam = (GameObject)Instantiate(button, new Vector3(0, 0, 0), Quaternion.identity);
            // Each case passes a literal index because a for-loop variable is one variable shared
            // by every lambda, so capturing i would leave each listener seeing 6. tam is declared
            // inside the loop body, so each listener keeps its own button.
            switch (i)
            {
                case 0:
                    {
                        tam.GetComponent<Button>().onClick.AddListener(() => { clickpen(0, tam); });
                        break;
                    }
                case 1:
                    {
                        tam.GetComponent<Button>().onClick.AddListener(() => { clickpen(1, tam); });
                        break;
                    }
                case 2:
                    {
                        tam.GetComponent<Button>().onClick.AddListener(() => { clickpen(2, tam); });
                        break;
                    }
                case 3:
                    {
                        tam.GetComponent<Button>().onClick.AddListener(() => { clickpen(3, tam); });
                        break;
                    }
                case 4:
                    {
                        tam.GetComponent<Button>().onClick.AddListener(() => { clickpen(4, tam); });
                        break;
                    }
                case 5:
                    {
                        tam.GetComponent<Button>().onClick.AddListener(() => { clickpen(5, tam); });
                        break;
                    }
            }
            tam.transform.SetParent(panel1.transform);
            // A missing key reads as 0, which means locked.
            if (PlayerPrefs.GetInt("p" + i, 0) == 1)
            {
                tam.GetComponent<Image>().sprite = pensData[i].unlockedSprite;
            }
            else
            {
                tam.GetComponent<Image>().sprite = pensData[i].lockedSprite;
            }
        }
        for(int i = 0; i < 5; i++)
        {

            GameObject tam = (GameObject)Instantiate(button, new Vector3(0, 0, 0), Quaternion.identity);
            switch (i)
            {
                case 0:
                    {
                        tam.GetComponent<Button>().onClick.AddListener(() => { clickmap(0, tam); });
                        break;
                    }
                case 1:
                    {
                        tam.GetComponent<Button>().onClick.AddListener(() => { clickmap(1, tam); });
                        break;
                    }
                case 2:
                    {
                        tam.GetComponent<Button>().onClick.AddListener(() => { clickmap(2, tam); });
                        break;
                    }
                case 3:
                    {
                        tam.GetComponent<Button>().onClick.AddListener(() => { clickmap(3, tam); });
                        break;
                    }
                case 4:
                    {
                        tam.GetComponent<Button>().onClick.AddListener(() => { clickmap(4, tam); });
                        break;
                    }
            }
            tam.transform.SetParent(panel2.transform);
            if (PlayerPrefs.GetInt("m" + i, 0) == 1)
            {
                tam.GetComponent<Image>().sprite = mapsData[i].unlockedSprite;
            }
            else
            {
                tam.GetComponent<Image>().sprite = mapsData[i].lockedSprite;
            }
        }
        
    }
    void clickpen(int index,GameObject itemButton)
    {
        string key = "p" + index;
        Debug.LogWarning(index);
        // GetInt without a default returns 0 for a missing key, so an item that was never bought
        // falls through to the purchase.
        if (PlayerPrefs.GetInt(key)==1)
        {
            PlayerPrefs.SetInt("pen", index);
            replay();
            return;
        }
        // The check reads the stored balance, which score writes only in endgame and deletecoin,
        // so coins from a round still in play don't count. Buying only unlocks the item and swaps
        // its sprite; a second click selects it. For example, 120 coins become 70, and with 49
        // coins nothing happens.
        if (PlayerPrefs.GetInt("coin") >= 50)
         {
               score.score1.deletecoin(50);
                itemButton.GetComponent<Image>().sprite = pensData[index].unlockedSprite;
                PlayerPrefs.SetInt("p" + index, 1);
                return;
          }
    }
    void clickmap(int index,GameObject itemButton)
    {
        string key = "m" + index;
        
        Debug.LogWarning(index);
        if (PlayerPrefs.GetInt(key)==1)
        {
            PlayerPrefs.SetInt("map", index);
            replay();
            return;
            
        }
        // Same flow as clickpen with a price of 200: for example, 250 coins become 50.
        if (PlayerPrefs.GetInt("coin") >= 200)
        {
            score.score1.deletecoin(200);
            itemButton.GetComponent<Image>().sprite = mapsData[index].unlockedSprite;
            PlayerPrefs.SetInt("m" + index, 1);
            return;
        }


    }
    /// <summary>
    /// Same reset as button.replay. The static flags in controlmanager outlive the scene load, so
    /// they are set back before reloading.
    /// </summary>
    void replay()
    {
        int i = SceneManager.GetActiveScene().buildIndex;
        controlmanager.penhien = false;
        controlmanager.quay = true;
        controlmanager.end = false;
        
        SceneManager.LoadScene(i, LoadSceneMode.Single);
    }
    void Update()
    {

    }
}
