/*
 * Once move is set, moves a projectile up and its paired penn object down by the same step on each
 * physics tick; reset returns both to the positions and parents recorded in Start. A trigger hit
 * on the object named "biachan" ends the game through controlmanager, score and canvas. A hit on
 * "giua", "trai" or "phai" plays the hit effect, advances the current fruit through controlmanager
 * and hides the projectile.
 */
using UnityEngine;

public class PenBall : MonoBehaviour
{

    public bool move;
    private Vector3 startPosition;
    private Vector3 pennStartPosition;
    private Transform startParent;
    private Transform pennStartParent;
    /// <summary>
    /// This distance is applied per FixedUpdate, not per second: at a 0.02 s fixed step, 0.4 units
    /// per step gives 20 units a second.
    /// </summary>
    private float velocity = 0.4f;
    public GameObject penn;
    public GameObject hitEffect;
    // Use this for initialization
    void Start()
    {
        startPosition = transform.position;
        startParent = transform.parent;

        pennStartPosition = penn.transform.position;
        pennStartParent = penn.transform.parent;
        penn.SetActive(false);
        // Positions and parents are captured before the objects are deactivated, so reset can
        // restore them. Both stay hidden until controlmanager.Firepen resets this pen and
        // activates it.
        gameObject.SetActive(false);

    }
    public void Fire()
    {
        gameObject.transform.position += new Vector3(0, velocity, 0);
        penn.transform.position -= new Vector3(0, velocity, 0);
    }
    public void reset()
    {
        
        // The collider is re-enabled here because a hit on a target disables it below.
        gameObject.GetComponent<BoxCollider>().enabled = true;
        transform.position = startPosition;
        transform.parent = startParent;
        penn.transform.position = pennStartPosition;
        penn.transform.parent = pennStartParent;
        move = false;
        gameObject.SetActive(false);
        penn.SetActive(false);
        // penn stays hidden unless the static penhien flag is set, which fruit.aftermove does on
        // the first hit of a combo.
        if (controlmanager.penhien == true)
        {
            penn.SetActive(true);
        }

    }
    void FixedUpdate()
    {
        if (move)
        {
            Fire();
        }

    }
    void OnTriggerEnter(Collider other)
    {
        if (other.name == "biachan")
        {
            reset();
            controlmanager.control.afterdead = true;
            controlmanager.end = true;
            score.score1.endgame();
            canvas.Instance.endgame();
        }

        if (other.name == "giua" || other.name == "trai" || other.name == "phai")
        {
            controlmanager.penhien = false;
            hitEffect.SetActive(true);
            if (!hitEffect.GetComponent<ParticleSystem>().isPlaying)
            {
                hitEffect.GetComponent<ParticleSystem>().Play();
            }

            controlmanager.control.Advance();
            gameObject.GetComponent<BoxCollider>().enabled = false;
            gameObject.SetActive(false);
            penn.SetActive(false);
        }


    }


}
