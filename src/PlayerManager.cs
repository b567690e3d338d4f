/*
 * Controls the player ship. Update reads the steering keys into three movement flags and fires
 * matching glider animator triggers. FixedUpdate turns those flags into forces while zForce is
 * positive. Trigger and collision callbacks dispatch on the other collider's tag to the Hit and
 * Smash handlers. HitItem feeds Shields and Timer, and HitObstacle freezes the ship and calls
 * GameManager.EndGame. Awake looks up every collaborator with FindObjectOfType, so each one must
 * be present in the scene.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

using UnityEngine.Audio;

public class PlayerManager : MonoBehaviour
{
    animCtrl _animCtrl;
    Rigidbody _rigidbody;
    Collider _collider;
    GameManager _gameManager;
    Timer _timer;
    Shields _shields;
    RemoveRightExhaust _r_exhaust;
    RemoveLeftExhaust _l_exhaust;
    
    public AudioSource hitRampSFX;
    public AudioSource hitObstacleSFX;
    public AudioSource hitItemSFX;
    public AudioSource hitBoundrySFX;
    public AudioSource smashObstacleSFX;

    /// <summary>
    /// Forward drive. Ramps multiply it by 1.13, items by 1.05 and smashes by 0.85; for example
    /// 1000 becomes 1130 after a ramp, then 1186.5 after an item. A crash negates it, which stops
    /// all forces in FixedUpdate.
    /// </summary>
    public float zForce;

    public float xForce;

    public float gForce;

    public float downForce;

    public float zForceMod;

    /// <summary>
    /// Added to zForce only for the one-off ramp boost in HitRamp.
    /// </summary>
    public float boostForce;

    private Color defaultColor = new Color(128/255f,81/255f,117/255f,0);

    // Is the player steering the ship right?
    public bool playerMovingRight;
    // Is the player steering the ship left?
    public bool playerMovingLeft;
    // Is the player steering the ship down?
    public bool playerMovingDown;
    // Used when the player collides with an obstacle, to prevent
    // multiple collisions from triggering the same event.
    public bool noInteractions;
    // When set to true, enables the glider (hovership) animations
    public bool enableAnims;
    // Set to true whenever the 'Shields' item has been obtained.
    public bool enableSmashing;

    // When set to true, this enables mecha smash mode, which is pre-smashing
    // with shields and provides access to smashing boost without pick up
    public bool alwaysSmash;

    private void Awake() {
        _rigidbody = GetComponent<Rigidbody>();
        _collider = GetComponent<Collider>();
        _gameManager = FindObjectOfType<GameManager>();
        _timer = FindObjectOfType<Timer>();
        _animCtrl = FindObjectOfType<animCtrl>();
        _shields = FindObjectOfType<Shields>();
        _r_exhaust = FindObjectOfType<RemoveRightExhaust>();
        _l_exhaust = FindObjectOfType<RemoveLeftExhaust>();
    }

    // Start is called before the first frame update
    void Start()
    {
        // Resets the flags at scene start; smashing stays off until an item is picked up.
        enableAnims = true;
        enableSmashing = false;
        playerMovingLeft = false;
        playerMovingRight = false;
        playerMovingDown = false;
        noInteractions = false;

        // The cursor is hidden during play, and MainMenu shows it again.
        Cursor.visible = false;
    }

    // Update is called once per frame
    void Update()
    {
        // After a crash this is false, so the flags freeze and no more animation triggers fire.
        if(enableAnims)
        {
            // Steer right
            if(Input.GetKeyDown("d") || Input.GetKeyDown("right"))
            {
                playerMovingRight = true;
                // A right press while left is held cancels out into neutral, and the down key
                // takes priority, giving a diagonal.
                if(playerMovingDown)
                    _animCtrl._gliderAnimations.SetTrigger("goDownRight");
                else if(playerMovingLeft)
                    _animCtrl._gliderAnimations.SetTrigger("goNeutral");
                else
                    _animCtrl._gliderAnimations.SetTrigger("goRight");
            }

            // Steer left
            if(Input.GetKeyDown("a") || Input.GetKeyDown("left"))
            {
                playerMovingLeft = true;
                if(playerMovingDown)
                    _animCtrl._gliderAnimations.SetTrigger("goDownLeft");
                else if(playerMovingRight)
                    _animCtrl._gliderAnimations.SetTrigger("goNeutral");
                else 
                    _animCtrl._gliderAnimations.SetTrigger("goLeft"); 
            }

            // Stop steering left
            if(Input.GetKeyUp("a") || Input.GetKeyUp("left")) 
            {
                playerMovingLeft = false;
                // On release, the remaining held keys choose the new pose. For example, with down
                // still held and right not held, the trigger is "goDown".
                if(playerMovingDown && !playerMovingRight)
                    _animCtrl._gliderAnimations.SetTrigger("goDown");
                else if(!playerMovingDown && playerMovingRight)
                    _animCtrl._gliderAnimations.SetTrigger("goRight");
                else
                    _animCtrl._gliderAnimations.SetTrigger("goNeutral");
            }

            // Stop steering right
            if(Input.GetKeyUp("d") || Input.GetKeyUp("right"))
            {
                playerMovingRight = false;
                if(playerMovingDown && !playerMovingLeft)
                    _animCtrl._gliderAnimations.SetTrigger("goDown");
                else if(!playerMovingDown && playerMovingLeft)
                    _animCtrl._gliderAnimations.SetTrigger("goLeft");
                else
                    _animCtrl._gliderAnimations.SetTrigger("goNeutral");
            }

            if(Input.GetKeyDown("s") || Input.GetKeyDown("down")) 
            {
                playerMovingDown = true;

                if(playerMovingRight && !playerMovingLeft)
                    _animCtrl._gliderAnimations.SetTrigger("goDownRight");
                else if(playerMovingLeft && !playerMovingRight)
                    _animCtrl._gliderAnimations.SetTrigger("goDownLeft");
                else
                    _animCtrl._gliderAnimations.SetTrigger("goDown");
            }

            // Stop steering down
            if(Input.GetKeyUp("s") || Input.GetKeyUp("down")) 
            {
                playerMovingDown = false;

                if(playerMovingLeft && !playerMovingRight)
                    _animCtrl._gliderAnimations.SetTrigger("goLeft");
                else if(playerMovingRight && !playerMovingLeft)
                    _animCtrl._gliderAnimations.SetTrigger("goRight");
                else   
                    _animCtrl._gliderAnimations.SetTrigger("goNeutral"); 
            }
        }

    }

    /// <summary>
    /// Runs in the physics step, where Time.deltaTime equals the fixed timestep. Every force
    /// depends on zForce being positive.
    /// </summary>
    void FixedUpdate()
    {
        // PLAYER FORCES
        if(zForce > 0)
        {
            // add force forward
            _rigidbody.AddForce(0, -gForce, zForce * Time.deltaTime);

            // add force right
            if(playerMovingRight)
            {
                // VelocityChange adds straight to the velocity: with xForce 50 and a 0.02 s step,
                // that is +1 per step. Holding both left and right cancels out.
                _rigidbody.AddForce(xForce * Time.deltaTime, 0, 0, ForceMode.VelocityChange);
            }
            // add force left
            if(playerMovingLeft)
            {
                _rigidbody.AddForce(-xForce * Time.deltaTime, 0, 0, ForceMode.VelocityChange);
            }
            if(playerMovingDown)
            {
                _rigidbody.AddForce(0, -downForce * Time.deltaTime, 0, ForceMode.VelocityChange);
            }
        }

    }

    void OnTriggerEnter(Collider other)   
    {
        // HitObstacle sets noInteractions first, so overlapping contacts after a crash are
        // ignored.
        if(!noInteractions)
        {

            Debug.Log("Collider triggered");
            // An obstacle ends the run unless smashing was enabled by an item or alwaysSmash is
            // set; otherwise it is smashed.
            if( other.tag == "obstacle" && enableSmashing == false && alwaysSmash == false)
            {
                Debug.Log("obstacle hit");
                HitObstacle();
            }
                
            else if(other.tag == "obstacle" && (enableSmashing == true || alwaysSmash == true))
            {
                SmashObstacle();
            }
                
            else if(other.tag == "pickupItem")
            {
                Debug.Log("item hit");
                HitItem();
            }
                
            else if(other.tag == "step") 
            {
                Debug.Log("step hit");
                // Moves the ship up 0.3 units directly through the transform, outside the physics
                // forces.
                transform.position = new Vector3(transform.position.x, transform.position.y+.3f, transform.position.z);
            }
        }
    }

    void OnCollisionEnter(Collision collisionInfo)
    {
        if(!noInteractions)
        {
            Debug.Log("collision detected");
            if(collisionInfo.collider.tag =="ramp")
            {
                Debug.Log("ramp hit");
                HitRamp();

            }

            // This is a separate check, not else-if, so one collider would have to carry both tags
            // to run both handlers.
            if(collisionInfo.collider.tag == "boundry")
            {
                Debug.Log("boundry hit");
                HitBoundry();
            }
        }
    }



    public void HitRamp()
    {
        // The boost below uses the zForce value after this increase.
        zForce *= 1.13f;

        hitRampSFX.Play();
        
        _rigidbody.AddForce(0, 0, (boostForce+zForce)*Time.deltaTime, ForceMode.VelocityChange);

        // A pose trigger fires only when down is not held and at most one side is held; otherwise
        // the current pose stays.
        if(playerMovingDown == false && playerMovingRight == false && playerMovingLeft == false)
            _animCtrl._gliderAnimations.SetTrigger("goUp");
        else if(playerMovingDown == false && playerMovingRight == true && playerMovingLeft == false)
            _animCtrl._gliderAnimations.SetTrigger("goUpRight");
        else if(playerMovingDown == false && playerMovingRight == false && playerMovingLeft == true)
            _animCtrl._gliderAnimations.SetTrigger("goUpLeft");
    }

    public void HitItem() 
    {
        zForce *= 1.05f;

        hitItemSFX.Play();
        _shields.ShieldsOn();
        enableSmashing = true;
        // The level goes up before the color and duration are set, so the first pickup uses level
        // 1.
        _shields.shieldLevel++;
        _shields.setShieldColor(_shields.shieldLevel);
        _timer.SetMaxTime(_shields.shieldLevel);
        _timer.timerBar.enabled = true;
        // Enabling the bar and refilling timeLeft starts the countdown in Timer.Update, which
        // later turns smashing off.
        _timer.timeLeft = _timer.maxTime;

    }

    public void HitObstacle() 
    {
        noInteractions = true;
        _r_exhaust.TerminateRightExhaust();
        _l_exhaust.TerminateLeftExhaust();

        gForce = 0;
        enableAnims = false;
        _rigidbody.useGravity = false;

        _animCtrl._gliderAnimations.SetTrigger("dissolve");
        hitObstacleSFX.Play();
        // With zForce now negative, FixedUpdate's zForce > 0 test stops all steering and forward
        // forces.
        zForce *= -1;

        // Plain assignment replaces any earlier constraints, and the ORs add X position and
        // rotation, leaving only Z movement free.
        _rigidbody.constraints = RigidbodyConstraints.FreezePositionY;
        _rigidbody.constraints |= RigidbodyConstraints.FreezePositionX;
        _rigidbody.constraints |= RigidbodyConstraints.FreezeRotation;

        _gameManager.EndGame();

    }

    public void SmashObstacle() 
    {
        smashObstacleSFX.Play();
        zForce *= .85f;
            
        // Pushes back in proportion to the reduced zForce: 1000 becomes 850, and the velocity
        // change is −850·0.28·deltaTime, about −4.76 at 0.02 s.
        _rigidbody.AddForce(0, 0, -zForce*.28f*Time.deltaTime, ForceMode.VelocityChange);

    }

    public void HitBoundry()
    {
        hitBoundrySFX.Play();
    }

}
