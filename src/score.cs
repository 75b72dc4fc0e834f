/*
 * Keeps the round score, the coin balance and the best score, updating their Text fields, and is
 * reached through the static score1 set in Awake. Coins and best are loaded from PlayerPrefs in
 * Awake; endgame writes both back, and deletecoin writes the balance at once. endgame also shows
 * an ad from AdsManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class score : MonoBehaviour
{
    public Text scoreText;
    public Text coin;
    public Text text;
    public Text addText;
    public Text coin2;
    private int s1;
    private int coin1;
    private int best;
    public AudioClip[] source;
    public AudioSource sound;
    public static score score1;
    void Awake()
    {
        sound = gameObject.GetComponent<AudioSource>();
        score1 = this;
        s1 = 0;
        coin1 = 0;
        best = PlayerPrefs.GetInt("best");
        coin1 = PlayerPrefs.GetInt("coin");
        coin.text = string.Empty + coin1;
        coin2.text = string.Empty + coin1;
        addText.enabled = false;

    }

    public void endgame()
    {
        // Integer Random.Range excludes its maximum, so random runs from 0 to 6. Six of the seven
        // values show the banner; only 4 tries the interstitial, and it is shown only if it has
        // finished loading.
        int random = Random.Range(0, 7);
        
            if(random == 0 || random==1 || random==3 || random==2 || random==5 || random==6)
            {
                AdsManager.bannerView.Show();
            }
            else
            {
                if (random == 4)
                {
                    if (AdsManager.interstitial.IsLoaded())
                    {
                        AdsManager.interstitial.Show();
                    }
                }
            }
       
        PlayerPrefs.SetInt("coin", coin1);
        
        if (s1 > best)
        {
            PlayerPrefs.SetInt("best", s1);
        }
        // Reread so the label shows the higher of the stored best and this round's score.
        best = PlayerPrefs.GetInt("best");
        text.text = "*" + best + "*";
    }
    public void playsound(int i)
    {
        sound.clip = source[i];
        sound.Play();
    }
    public void addscore(int s2)
    {
        addText.text = "+" + s2;
        addText.transform.GetComponent<Animator>().SetTrigger("text");
       
        s1 = s1+ s2;
        scoreText.text = string.Empty + s1;
    }
    public void addcoin()
    {
        // Each call adds 2 coins and refreshes only coin; coin2 is refreshed in Awake and
        // deletecoin.
        coin1 = coin1 + 2;
        coin.text = string.Empty + coin1;
    }
    public void deletecoin(int x)
    {
        coin1 = coin1 - x;
        coin2.text = string.Empty + coin1;
        PlayerPrefs.SetInt("coin", coin1);
    }
    public void showtext(string t)
    {
        // Turns the two-character sequence backslash-n from the text data into a real line break.
        text.text = t.Replace("\\n", "\n");
        

    }
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
