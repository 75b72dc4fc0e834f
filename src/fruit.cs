/*
 * A plain serializable class that holds the data and state of one target: a step counter x,
 * advanced by aftermove, plus the root, container and piece objects it drives. A normal fruit
 * takes pieces.Length + 1 steps: one per piece, then a last step that scores points, triggers
 * "dead" or hides root, and resets x. A combo takes pieces.Length steps and reveals one piece at a
 * time. controlmanager reads GetIndex to aim the target and conmove to decide when to switch
 * fruit.
 */
using UnityEngine;
[System.Serializable]
public class fruit
{
    public int points=1;
    public bool iscombo;
    public bool vang;
    private int x;
    public GameObject root;
    public GameObject container;
    public GameObject[] pieces;
    public string[] text;
    public int GetIndex()
    {
        return x;
    }
    /// <summary>
    /// For example, a normal fruit with 2 pieces takes 3 steps, and a combo with 3 pieces also
    /// takes 3.
    /// </summary>
    public int somove()
    {
        if (iscombo)
            return pieces.Length;
     
        return pieces.Length + 1;
    }
    public bool conmove()
    {
        // True while another step remains after the current one. With somove() = 3 it is true at x
        // = 0 and 1 and false at x = 2.
        if (x< somove() - 1)
            return true;
        return false;
    }
    public void beginmove()
    {
        // Each appearance gives the optional child animators a random playback speed between 0.85
        // and 1.2.
        if(root.transform.Find("PINYA")!=null)
        {
            root.transform.Find("PINYA").GetComponent<Animator>().speed = Random.Range(0.85f, 1.2f);
        }
        if(root.transform.Find("Untitled")!=null && root.transform.Find("Untitled").GetComponent<Animator>()!=null)
        {
            root.transform.Find("Untitled").GetComponent<Animator>().speed = Random.Range(0.85f, 1.2f);
        }
        root.SetActive(true);
        if (root.transform.GetComponent<Animator>() != null)
        {
            root.transform.GetComponent<Animator>().Play("alldead");
        }
        // A combo shows only its first piece, and aftermove reveals the next one after each hit. A
        // normal fruit shows all its pieces at once.
        if (iscombo)
        {
            pieces[0].SetActive(true);
            for (int i = 1; i < pieces.Length; i++)
                pieces[i].SetActive(false);
        }

        else
        {
            for (int i = 0; i < pieces.Length; i++)
                pieces[i].SetActive(true);
        }
    }
    public void aftermove()
    {
        // Calls past the last step do nothing and leave afterdead unchanged.
        if (x < somove())
        {
            if (x < pieces.Length)
            {   
                // With an animator, a normal fruit's first two hits only fire "deadl" and "deadl2"
                // and keep the pieces visible. A third piece, if any, falls through to the plain
                // hide below.
                if (root.transform.GetComponent<Animator>() != null)
                {
                    if (!iscombo)
                    {
                        score.score1.showtext(string.Empty);
                        if (x == 0)
                        {
                            root.transform.GetComponent<Animator>().SetTrigger("deadl");
                            x = x + 1;
                            controlmanager.control.afterdead = true;                         
                            return;
                        }
                        if (x == 1)
                        {
                            root.transform.GetComponent<Animator>().SetTrigger("deadl2");
                            x = x + 1;
                            controlmanager.control.afterdead = true;
                            return;
                        }
                    }
                    else {
                        score.score1.showtext(text[x]);
                        score.score1.addscore(1);
                        score.score1.playsound(x);
                        if (x == 0)
                        {
                            // Lets PenBall.reset show penn for the next shot.
                            controlmanager.penhien = true;
                            root.transform.GetComponent<Animator>().SetTrigger("pin");
                            x = x + 1;
                            pieces[x].SetActive(true);
                            controlmanager.control.afterdead = true;
                            return;
                        }
                        if (x == 1)
                        {
                            root.transform.GetComponent<Animator>().SetTrigger("apple");
                            x = x + 1;
                            pieces[x].SetActive(true);
                            controlmanager.control.afterdead = true;
                            return;
                        }
                        if (x == 2)
                        {
                            root.transform.GetComponent<Animator>().SetTrigger("pinapple");
                            score.score1.addscore(1);
                            x = 0;
                            controlmanager.control.afterdead = true;
                            return;
                        }
                    }
                }
                // Without an animator, a piece is simply hidden. For a combo the next piece is
                // shown, and after the third hit the whole root is hidden and x restarts at 0.
                pieces[x].SetActive(false);  
                x = x + 1;
                if(x==3 && iscombo)
                {
                    root.SetActive(false);
                    x = 0;
                    controlmanager.control.afterdead = true;
                    return;
                }
                if (iscombo)
                    pieces[x].SetActive(true);
                controlmanager.control.afterdead = true;
            }
            else
            {
                // The final step of a normal fruit, reached when x == pieces.Length, adds points,
                // and 2 coins through addcoin when vang is set.
                score.score1.addscore(points);
                if (vang)
                    score.score1.addcoin();
                if (root.transform.GetComponent<Animator>() != null)
                {
                    x = 0;
                    root.transform.GetComponent<Animator>().SetTrigger("dead");
                    controlmanager.control.afterdead = true;
                    return;
                }
                x = 0;
                root.SetActive(false);
                controlmanager.control.afterdead = true;
           }
    }
}
}
