/*
 * Central game state, reached through a static instance set in Awake, with static flags shared
 * with input, PenBall, fruit and button. Firepen cycles through three pens, launching one and
 * readying the next. Advance steps the current fruit and switches to the queued fruit from
 * collection when the current one has no moves left. ganbia attaches the biado target to the
 * object that should be hit next.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class controlmanager : MonoBehaviour
{

    public GameObject[] pens;
    public Transform biado;
    /// <summary>
    /// Counts fired pens. x % 3 picks the pen to launch and (x + 1) % 3 the pen to ready; for
    /// example, x = 4 launches pens[1] and resets pens[2].
    /// </summary>
    private int x = 0;
   
    private fruit tam;
    public static controlmanager control;

    private Queue fruits = new Queue();
    private bool beginmove = true;
    private bool game = true;
    public GameObject[] combo;
    public static bool quay = true;
    public bool sound = true;
    public bool threed = true;
    public bool afterdead = true;

    public static bool penhien;
    public static bool end;
    void Awake() 
    {
        // Set in Awake so the instance exists before the Start and Update of other scripts read
        // it.
        control = this;
    }
    void Start()
    {
    }
    public void StartDeadDelay(GameObject c)
    {
        StartCoroutine(DeadDelay(c));
    }
    IEnumerator DeadDelay(GameObject c)
    {
        yield return new WaitForSeconds(0.9f);
        c.SetActive(false);
        control.afterdead = true;
    }

    public void Firepen()
    {
        pens[x % 3].GetComponent<PenBall>().move = true;
        pens[(x + 1) % 3].GetComponent<PenBall>().reset();
        pens[(x + 1) % 3].SetActive(true);

        x++;
    }
   
    void FixedUpdate()
    {
    }
  
    void laymove()
    {
        fruits.Enqueue(collection.collect.getfruit());
        
    }
    fruit tramove()
    {
        return (fruit)fruits.Dequeue();
    }

    public void ganbia(fruit bia)
    {
          
        Transform bias;

        // A combo aims at combo[GetIndex()] instead of one of its own pieces.
        if (bia.iscombo)
        {
            bias = combo[bia.GetIndex()].transform;
            biado.position = bias.position;
            biado.parent = bias;
            return;
        }
        
        if (bia.GetIndex() < bia.pieces.Length)
        {
            bias = bia.pieces[bia.GetIndex()].transform;
            biado.position = bias.position;
            biado.parent = bias;
            return;
        }
        // Once the index reaches pieces.Length, every piece has been handled, so root is
        // reactivated and its container becomes the target.
        bia.root.SetActive(true);
        bias = bia.container.transform;
        biado.position = bias.position;
        biado.parent = bias;
    }

    public void Advance()
    {
       
        if (game)
        {
            Debug.LogWarning("memay");
            game = false;
            // The first call queues two fruits: one becomes current and one waits. The final
            // branch dequeues one and enqueues one, so a next fruit stays queued.
            if (beginmove)
            {
                laymove();
                tam = tramove();             
                ganbia(tam);
               
                tam.beginmove();
                laymove();         
                beginmove = false;
            }
            else if (tam.conmove())
            { 
            
                tam.aftermove();
                ganbia(tam);
            }
            else
            {
            
                tam.aftermove();     
                tam = tramove();
            
                ganbia(tam);
            
                tam.beginmove();
                laymove();
            }
        
            game = true;
        }
    }
}
