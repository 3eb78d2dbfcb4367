/*
 * Tracks the game ball. It counts board hits and ends the round on the third hit or when the ball
 * leaves the play area, and it adds score on wall hits. On loss the ball freezes, grows to double
 * scale while its trail shrinks, then jumps back to its start position at zero scale. It grows
 * back to its starting scale before physics resumes. It also tells ExplosionForce2D when it is
 * inside the boom UI trigger, and fades its color toward the camera's color for one second after
 * ColorChange.
 */
using UnityEngine;

public class Ball : MonoBehaviour
{
    public Transform ballTouchParTran, ballTran;
    public ParticleSystem ballTouchPar, ballLostPar;
    public Rigidbody2D ballRigi;
    public TrailRenderer ballTrail;
    public Flash Flash;
    public General General;

    public ExplosionForce2D ExplosionForce2D;
    public SpriteRenderer ballSpRen;
    
    public MainCamera MainCamera;

    /// <summary>
    /// lost and respawn drive the loss-and-regrow sequence in Update, and collLock debounces
    /// collisions.
    /// </summary>
    public bool lost = false, respawn = false, collLock = false, colorChange = false;
    Vector3 ballStartPos, ballStartScale, ballLostScale;
    float ballTrailStartTime;

    /// <summary>
    /// The board hit count goes back to zero only in BallLost, so hits add up across contacts until
    /// the ball is lost.
    /// </summary>
    public int boardTouch = 0;

    // Use this for initialization
    void Start()
    {
        ballStartPos = ballTran.position;
        ballStartScale = ballTran.localScale;
        ballLostScale = new Vector3(ballStartScale.x * 2, ballStartScale.y * 2, ballStartScale.z);
        ballTrailStartTime = ballTrail.time;
        ColorChange();
    }

    void CollUnlock()
    {
        collLock = false;
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (!collLock)
        {
            collLock = true;
            // Further contacts are ignored for 0.01 seconds, so a single impact reporting several
            // collisions counts once.
            Invoke("CollUnlock", 0.01f);

            if (coll.gameObject.tag == "board" && General.play)
            {
                boardTouch += 1;
                // The third board contact while General.play is true ends the round.
                if (boardTouch >= 3)
                {
                    BallLost();
                }
            }

            if (coll.gameObject.tag == "wall")
            {
                General.ScorePlus();
            }
        
            foreach (ContactPoint2D contact in coll.contacts)
            {
                ballTouchParTran.position = contact.point;
                // Moves the touch particle one unit further along z from the contact point before
                // playing it.
                ballTouchParTran.position = new Vector3(ballTouchParTran.position.x, ballTouchParTran.position.y, ballTouchParTran.position.z + 1);
                ballTouchPar.Play();
            }
        }
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if ( coll.gameObject.tag == "boomUIColl" )
        {
            ExplosionForce2D.ballInBoomUIColl = true;
        }
    }

    void OnTriggerExit2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "boomUIColl")
        {
            ExplosionForce2D.ballInBoomUIColl = false;
        }
    }


    public void BallLost()
    {
        if (!lost)
        {
            boardTouch = 0;
            lost = true;
            // Kinematic mode stops physics from moving the ball during the loss animation;
            // BallRespawnEnd turns it back off.
            ballRigi.isKinematic = true;
            ballLostPar.Play();
            Flash.FlashMake();
            General.GameStop();
        }
    }

    void BallRespawn()
    {
        ballTran.localScale = new Vector3(0, 0, 0);
        ballTran.position = ballStartPos;
        lost = false;
        respawn = true;
    }

    void BallRespawnEnd()
    {
        if (respawn)
        {
            respawn = false;
            ballRigi.isKinematic = false;
            ballTrail.time = ballTrailStartTime;
        }
    }

    public void ColorChange()
    {
        colorChange = true;
        CancelInvoke("ColorChangeStop");
        Invoke("ColorChangeStop", 1);
    }

    void ColorChangeStop()
    {
        colorChange = false;
    }

    // Update is called once per frame
    void Update()
    {

        if (!lost)
            if (ballTran.position.y < -6 || ballTran.position.x < -11 || ballTran.position.x > 11)
            {
                BallLost();
            }

        if (lost)
        {
            // Growth toward ballLostScale runs at 20 units per second, and the trail time falls
            // toward zero at 100 per second.
            if (ballTran.localScale.x <= ballLostScale.x)
            {
                ballTran.localScale = Vector3.MoveTowards(ballTran.localScale, ballLostScale, Time.deltaTime * 20);
                ballTrail.time = Mathf.MoveTowards(ballTrail.time, 0, Time.deltaTime * 100);
            }
        }

        // Once the x scale reaches the doubled lost scale, the ball is reset to the start position
        // at zero scale; during play the start scale is below this threshold.
        if (!respawn)
            if (ballTran.localScale.x >= ballLostScale.x)
            {
                BallRespawn();
            }

        // MoveTowards lands exactly on ballStartScale, so the equality test below eventually
        // succeeds and ends the respawn.
        if ( respawn && ballTran.localScale != ballStartScale )
        {
            ballTran.localScale = Vector3.MoveTowards(ballTran.localScale, ballStartScale, Time.deltaTime * 20);
        }

        if ( respawn && ballTran.localScale == ballStartScale)
        {
            BallRespawnEnd();
        }

        if ( colorChange )
        {
            ballSpRen.color = Color32.Lerp(ballSpRen.color, MainCamera.newColor, Time.deltaTime * 5);
        }
    }
}
