/*
 * Controls the player for one run. Start resets the score, sets the player's size and position,
 * and after two seconds StartingActivate turns on physics and input. Update only records a rotate
 * or turbo request, and FixedUpdate carries it out as a gravity flip or a push. Trigger pickups
 * grow the player or store points through the game controller. Any collision ends the run, saves
 * the score and loads the game-over scene two seconds later.
 */
using UnityEngine;

[System.Serializable]
public class PlayerController : MonoBehaviour {

    public AudioClip        turbo;
    public AudioClip        explosion;
    public AudioClip        rotation;
    public AudioClip        store;
    public AudioClip        teleport;
    public AudioClip        powerup;
    public GameObject       explosionParticle;
    public GameObject       rocketParticle;
    public ParticleSystem   powerParticle;
    public GameObject       magneEffectUp;
    public GameObject       magneEffectDown;
    public GameObject       scoreShown;

    private Animator                    anim;
    private GameControllerScript        gameController;
    private AudioSource                 fx;
    /// <summary>
    /// Added to both scale axes on each battery; with these values the scale goes 0.30, 0.35, 0.40
    /// until ResetSize restores baseSize.
    /// </summary>
    private double                      growFactor      = 0.05;
    private double                      baseSize        = 0.30;
    private bool                        rotatePressed;
    private bool                        turboPressed;
    /// <summary>
    /// starting blocks input until StartingActivate runs; gameOver blocks input and pickups once a
    /// collision has happened.
    /// </summary>
    private bool                        starting        = true;
    private bool                        gameOver;
    /// <summary>
    /// Half the screen width in pixels, compared against touch x to split the screen into rotate
    /// and turbo halves.
    /// </summary>
    private double                      centerScreen;

    public void Start()
    {
        // The shared score starts from zero on every run, before any pickup can add to it.
        ConstantData.Score   = 0;

        // our game controller
        GameObject gameControllerObject = GameObject.FindGameObjectWithTag ("GameController");
        gameController = gameControllerObject.GetComponent<GameControllerScript> ();
        anim    = GetComponent<Animator> ();
        fx      = GetComponent<AudioSource> ();

        // Set Size
        Vector3 size = transform.localScale;
        // Each axis is written separately and localScale is read again in between; z keeps its
        // value.
        size.x = (float) baseSize;
        transform.localScale = size;
        size = transform.localScale;
        size.y = (float) baseSize;
        transform.localScale = size;

        // Calculate some useful positions
        Camera cam                      = Camera.main;
        float height                    = cam.orthographicSize * 2;
        float width                     = height * cam.aspect;
        // Screen.width and 2 are both ints, so odd widths round down, e.g. 1081 gives 540.
        centerScreen                    = Screen.width / 2;

        // Set the player on the very left, and let him fall
        double x = 0 - (width/16)*4.5;
        Vector3 position = transform.position;
        position.x = (float) x;
        transform.position = position;

        fx.PlayOneShot(teleport);

        // after 2 seconds, allow user input
        Invoke ("StartingActivate", 2.0f);
    }

    public void Update()
    {
        // If Game is over, no controls
        if (gameOver)
            return;

        // If Game is has not yet started, no controls
        if (starting)
            return;

        // Manage player input

        if (Input.touchCount > 0)
        {
            // If user is touching screen
            Touch touch = Input.GetTouch(0);

            // Only the first touch counts, and only in the frame it begins, so holding a finger
            // does not repeat the action.
            bool touchBegan = touch.phase == TouchPhase.Began;
            // RotateRight > 0 makes the right half rotate, otherwise the left half does; the other
            // half gives turbo. A touch exactly on the centre fails both comparisons, so it always
            // means turbo.
            bool rotateSide = (ConstantData.RotateRight > 0) ?
                (touch.position.x > centerScreen) :
                    (touch.position.x < centerScreen) ;

            // Check if you touch the right side or the left side
            if (touchBegan && rotateSide)
                rotatePressed = true;
            else if (touchBegan && !rotateSide)
                turboPressed = true;

        }
        else if (Input.GetButtonDown ("Rotate"))
            rotatePressed = true;
        else if (Input.GetButtonDown ("Turbo"))
            turboPressed = true;

    }

    public void StartingActivate()
    {
        // From here Update accepts input and the body is simulated, so gravity starts to act.
        starting = false;

        // Activate myself
        transform.rigidbody2D.isKinematic = false;

        // Let the player know that collectibles are being attracted to him
        magneEffectDown.SetActive(true);
    }

    public void FixedUpdate()
    {
        // At most one action runs per physics step; if both flags are set, rotate runs and turbo
        // waits for the next step.
        if (rotatePressed)
        {
            rotatePressed = false;
            Rotate ();
        }
        else if (turboPressed)
        {
            turboPressed = false;
            Turbo();
        }
    }

    public void Rotate()
    {
        fx.PlayOneShot(rotation);

        // Rotate Player's animation
        anim.SetBool ("LookingDown", !anim.GetBool("LookingDown"));
        // The up effect shows while not looking down and the down effect while looking down,
        // following the flag that was just toggled.
        magneEffectUp.SetActive(!anim.GetBool("LookingDown"));
        magneEffectDown.SetActive(anim.GetBool("LookingDown"));
        // Invert Gravity
        rigidbody2D.gravityScale = -1 * rigidbody2D.gravityScale;
        // Clean Previous speed
        Vector2 velocity = rigidbody2D.velocity;
        // Clearing vertical speed first makes every flip give the same kick, whatever speed the
        // player had.
        velocity.y = 0;
        rigidbody2D.velocity = velocity;
        // Set velocity to max
        Vector3 direction = (rigidbody2D.gravityScale >= 0) ? Vector3.up : Vector3.down;
        // The force points up when gravityScale is zero or positive and down otherwise, the
        // reverse of Turbo's direction.
        rigidbody2D.AddForce (direction * 200);
    }

    public void Turbo()
    {
        fx.PlayOneShot(turbo);

        anim.SetBool ("Turbo", true);
        // Add gravity Acceleration
        Vector3 direction = (rigidbody2D.gravityScale >= 0) ? Vector3.down : Vector3.up;
        // Pushes the same way gravity pulls, with twice the force Rotate uses.
        rigidbody2D.AddForce (direction * 400);
        // After half a second stop turbo
        Invoke ("StopTurbo", 0.5f);
    }

    public void StopTurbo()
    {
        anim.SetBool ("Turbo", false);
    }

    public void Grow()
    {
        fx.PlayOneShot(powerup);

        // Grow in size
        double scale = transform.localScale.x + growFactor;
        Vector3 size = transform.localScale;
        size.x = (float) scale;
        transform.localScale = size;
        scale = transform.localScale.y + growFactor;
        size = transform.localScale;
        size.y = (float) scale;
        transform.localScale = size;

        // Each battery adds one to the controller's battery count.
        gameController.BatteryIncrement ();
    }

    public void ResetSize()
    {
        // Change size
        Vector3 size = transform.localScale;
        size.x = (float) baseSize;
        transform.localScale = size;
        size = transform.localScale;
        size.y = (float) baseSize;
        transform.localScale = size;

        // Change score
        gameController.ScoreIncrement ();

        // Reset Speed
        ConstantData.SpeedIncrease += 0.01;
        // Makes gravity stronger while keeping its sign, e.g. -1.00 becomes -1.03 and 1.00 becomes
        // 1.03.
        rigidbody2D.gravityScale = (float) (rigidbody2D.gravityScale + 0.03 * Mathf.Sign(rigidbody2D.gravityScale));
    }

    public void StorePoints()
    {
        scoreShown.SetActive(true);
        fx.PlayOneShot(store);

        powerParticle.Play ();
        ResetSize();
        // The score display hides after two seconds; a collision hides it at once.
        Invoke("HideScoreShown", 2);
    }

    public void HideScoreShown ()
    {
        scoreShown.SetActive(false);
    }

    public void OnCollisionEnter2D(Collision2D coll) {

        // The score is written before the speed and planet values are reset, for a collision with
        // any object.
        ConstantData.WriteCurrentScore ();
        scoreShown.SetActive(false);

        // Stop the player
        Vector2 velocity = rigidbody2D.velocity;
        velocity.y = 0;
        rigidbody2D.velocity = velocity;

        ConstantData.SpeedIncrease              = 0;
        ConstantData.CurrentPlanet              = "Planet_01";

        // Stop his movement / gravity effect
        transform.rigidbody2D.isKinematic = true;

        // Collision with something that kills him

        // Player explodes
        SpriteRenderer renderer = GetComponent<SpriteRenderer> ();

        // No more rocket / MAgnetiz'r
        rocketParticle.SetActive(false);
        // play the fx
        fx.PlayOneShot(explosion);
        // Add explosion
        explosionParticle.SetActive (true);
        // remove renderer
        Color c = renderer.color;
        // Zero alpha hides the sprite while the object stays alive for the explosion, sound and
        // pending Invoke.
        c.a = 0;
        renderer.color = c;

        gameOver = true;
        // The GameOver scene loads after two seconds, so the explosion can play first.
        Invoke ("_GameOver", 2f);
    }

    public void _GameOver()
    {
        Application.LoadLevel("GameOver");
    }

    public void OnTriggerEnter2D (Collider2D other)
    {
        // Once the run has ended, pickups no longer grow the player or add points.
        if (gameOver)
            return;

        // Let's see what we hit
        if (other.gameObject.name == "battery")
        {
            Grow();

            ParallaxRandom parallaxRandom = other.gameObject.GetComponent<ParallaxRandom>();
            parallaxRandom.ResetExit();
        }
        else if (other.gameObject.name == "power")
        {
            StorePoints();

            ParallaxRandom parallaxRandom = other.gameObject.GetComponent<ParallaxRandom>();
            parallaxRandom.ResetExit();
        }

    }

}
