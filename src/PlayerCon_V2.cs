/*
 * Drives the 2D player through its Rigidbody2D and Animator. Each Update handles horizontal force
 * with a speed cap, facing by the sign of the scale, a ground check, variable-height and wall
 * jumps, a double-press drop through "Fall_plat" platforms, and animator flags. All of this is
 * skipped for damageStun seconds after a hit. Hurt applies knockback and damage, gated by a
 * Stopwatch cooldown. At zero health it freezes the body and starts a countdown whose end calls
 * Die to show the Death_menu on "Main Camera". The trigger callbacks set the wall and drop-through
 * state that Update reads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Diagnostics;

public class PlayerCon_V2 : MonoBehaviour
{
    public float scale = 2;
    public float maxJump;
    public float minJump;

    /// <summary>
    /// Start sets health from the static maxHealth. The field maxhealth keeps the value health had
    /// just before that.
    /// </summary>
    public float health;
    float maxhealth;
    public static float maxHealth = 100;

    bool slowdownleft = false;
    bool slowdownright = false;
    bool isDamaged;
    public int invinc;

    public float speed;
    public float speedlim;
    public float slide;

    private Rigidbody2D rid;
    private Animator anim;

    //jump
    private Transform trans;

    public float walljump;
    public float slowfall;
    public float sidejump;
    public float wallup;
    public float wallspeedlim;
    public float wallside;

    bool wallleft = false;
    bool wallright = false;
    bool wallhigher = false;

    bool isWalled;
    public Collider2D wallcoll;
    float wallcd = 0.7f;
    float walltimer;

    bool startNANI = false;
    public float timeforNANI;

    //check when you're grounded
    public Transform groundPoint;
    public float radius;
    public LayerMask groundMask;
    bool isGrounded;

    //returning to checkpoint
    BoxCollider2D box;

    //knockback
    public float knockbackHeight = 15.0f;
    public float knockbackSpeed = 5.0f;
    
    /// <summary>
    /// Hurt counts as a new hit only while the elapsed time is zero, meaning the stopwatch was
    /// reset and not yet started.
    /// </summary>
    Stopwatch damageTimer;
    public float damageWait = 3.0f;
    public float damageStun = 0.5f;

    GameObject deathMenu;

    //falling platform
    bool falling;
    float fallcd = 0.2f;
    PlatformEffector2D fallEffector;
    public float timer;

    public float downcliptracks;

    void Start() {
        rid = GetComponent<Rigidbody2D>();

        // This is read before health is overwritten, so maxhealth holds the inspector value of
        // health.
        maxhealth = health;

        anim = GetComponent<Animator>();
        box = GetComponent<BoxCollider2D>();
        deathMenu = GameObject.Find("Main Camera");
        damageTimer = new Stopwatch();
        damageTimer.Reset();

        trans = GetComponent<Transform>();

        health = maxHealth;
    }

    void Awake() {
        deathMenu = GameObject.Find("Main Camera");
    }

    // Update is called once per frame
    void Update()
    {
        if(startNANI == true){
            timeforNANI -= Time.deltaTime;
        }

        // This also fires while startNANI is false if timeforNANI is at or below 0. After it
        // fires, the countdown is set to 3.84 seconds for the next death.
        if(timeforNANI <= 0){
            Die();
            timeforNANI = 3.84f;
            startNANI = false;
            
        }

        // When health equals maxhealth, the colliders and rotation-only constraints switched off
        // in Hurt at death are restored, for example after Respawn refills health.
        if(health == maxhealth){
        box.enabled = true;
        wallcoll.enabled = true;
        rid.constraints = RigidbodyConstraints2D.FreezeRotation;
        }

        if(Input.GetKeyDown(KeyCode.O)){
            Application.Quit();
        }
        
        float move = Input.GetAxisRaw("Horizontal");

        // This is the stun window after a hit. With damageStun 0.5, it covers 0 to 500 ms. During
        // it, all movement input in the else block is skipped.
        if (damageTimer.ElapsedMilliseconds > 0 && damageTimer.ElapsedMilliseconds < damageStun*1000) {
            anim.SetBool("Jump", true);//Temp hurt anim
        } else {
        
        if(Input.GetKeyUp(KeyCode.RightArrow)){
            UnityEngine.Debug.Log("right up");
            slowdownright = true;
        }
        else if(Input.GetKeyUp(KeyCode.LeftArrow)){
            UnityEngine.Debug.Log("left  up");
            slowdownleft = true;
        }

        // Force is added only while speed in that direction is under speedlim. Facing flips unless
        // the player is clinging to a wall in the air.
        if(rid.velocity.x < speedlim && move > 0){//right
            rid.AddForce(Vector2.right * speed * move);
            if(isWalled == false || isGrounded == true){
                transform.localScale = new Vector3(1*scale,1 * scale,1);
            }
        }
        else if(rid.velocity.x > -speedlim && move < 0){//left
            rid.AddForce(Vector2.right * speed * move);
            if(isWalled == false || isGrounded == true){
                transform.localScale = new Vector3(-1*scale,1 * scale,1);
            }
        }

        anim.SetBool("Walled", isWalled);

        if(isGrounded == true && move == 0){
            
            anim.SetBool("still", true);
            
        }
        else{
            anim.SetBool("still", false);
        }

        // The "still" flag above uses the previous frame's isGrounded, because the ground check
        // only refreshes here.
        isGrounded = Physics2D.OverlapCircle(groundPoint.position, radius, groundMask);

        if (isGrounded == true)
        {
            anim.SetBool("grounded", true);
            anim.SetBool("Jump", false);
            
        }
        else if (isGrounded == false)
        {
            anim.SetBool("grounded", false);
            
        }

        anim.SetFloat("Yvelo", rid.velocity.y);

        // After an arrow key is released on the ground, unit impulses remove the x velocity, then
        // one slide impulse is applied in the old direction.
        if((isGrounded == true && slowdownleft == true) || (isGrounded == true && slowdownright == true)){
            if(slowdownright == true){
                while(rid.velocity.x > 0){
                    rid.AddForce(Vector2.left * 1, ForceMode2D.Impulse);
                    }

                rid.AddForce(Vector2.right * slide, ForceMode2D.Impulse);
                slowdownright = false;
            
                }

            else if(slowdownleft == true){
                while(rid.velocity.x < 0){
                    rid.AddForce(Vector2.right * 1, ForceMode2D.Impulse);
                }
                rid.AddForce(Vector2.left * slide, ForceMode2D.Impulse);
                slowdownleft = false;
            }
        }
    
        //jump
        if((Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.UpArrow))){
        
            // Only a grounded jump sets the y velocity to maxJump. In the air, the key only sets
            // the animation flag.
            if(isGrounded == true){
            FindObjectOfType<Audiomanger>().Play("Jumpsound");
            rid.velocity = new Vector2(rid.velocity.x, maxJump);
            anim.SetBool("Jump", true);
            }
            else{
                anim.SetBool("Jump", true);
            }
        }

        //change on how length to hold space
        if((Input.GetKeyUp(KeyCode.Space) || Input.GetKeyUp(KeyCode.UpArrow))){
            // Releasing jump early cuts upward speed to minJump. For example, with minJump 4,
            // releasing while rising at 9 sets it to 4, which gives a short hop.
            if(rid.velocity.y > minJump){
            rid.velocity = new Vector2(rid.velocity.x, minJump);
            }
        }

        // In the air, pressing against the current x direction gives an 8-unit impulse the other
        // way.
        if((!isGrounded)){
                if((rid.velocity.x < 0 && Input.GetKeyDown(KeyCode.D)) || (rid.velocity.x < 0 && Input.GetKeyDown(KeyCode.RightArrow))){
                    rid.AddForce(Vector2.right * 8, ForceMode2D.Impulse);
                }
                if((rid.velocity.x > 0 && Input.GetKeyDown(KeyCode.A)) || (rid.velocity.x > 0 && Input.GetKeyDown(KeyCode.LeftArrow))){
                    rid.AddForce(Vector2.left * 8, ForceMode2D.Impulse);
                }
            }

        //falling platforms
        if(Input.GetKeyDown(KeyCode.S) || (isGrounded == true && Input.GetKeyDown(KeyCode.DownArrow))){
            // Each press adds one. After the first press, timer counts down, and if no second
            // press comes before it runs out, the count returns to 0 and timer resets to fallcd. A
            // second press in time sets falling.
            downcliptracks = downcliptracks + 1;
        }
        if(downcliptracks == 1){
            if(timer >0){

            timer -= Time.deltaTime;
            }
            else{
                downcliptracks = 0;
                timer = fallcd;
            }
        }
        if(downcliptracks >= 2){
            falling = true;
        }

        //wall jump
        if (isWalled == true && isGrounded == false){
            rid.AddForce(Vector2.up * 10);
            if((Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.UpArrow))){
                if(wallhigher == true){
                    rid.velocity = new Vector2(rid.velocity.x, wallup);
                    wallhigher = false;
                }
            }
            if((Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.A))){
                if (wallleft == true){
                    // Jumping off the wall sets x to wallside away from the wall and adds walljump
                    // to the current y velocity.
                    rid.velocity = new Vector2(-wallside, rid.velocity.y + walljump);
                    transform.localScale = new Vector3(-1*scale,1 * scale,1);
                    wallleft = false;
                }
            }
            else if(Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.D)){
                if(wallright == true){
                    rid.velocity = new Vector2(wallside, rid.velocity.y + walljump);
                    transform.localScale = new Vector3(1*scale,1 * scale,1);
                    wallright = false;
                }
            }
            
            // While any direction key is held and the player slides down faster than wallspeedlim,
            // slowfall pushes upward.
            if(Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D)){
                if(rid.velocity.y < 0){
                    if(rid.velocity.y < wallspeedlim){
                    rid.AddForce(Vector2.up * slowfall);
                    }
                }
            }
        }
        else{
            wallleft = true;
            wallright = true;
            wallhigher = true;
        }
        
        }
        
        //you can be hurt again after damageWait * invinc milliseconds
        if((damageTimer.ElapsedMilliseconds >= (damageWait*invinc))){
            damageTimer.Reset();
            isDamaged = false;
        }

    }
    void FixedUpdate()
    {
            if(isWalled == true){
                UnityEngine.Debug.Log("on the wall");
            }
            else{
                UnityEngine.Debug.Log("is is not touching wall");
            }
        
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(groundPoint.position, radius);
    }

    void OnTriggerEnter2D(Collider2D col){
        // Any trigger entry restarts the drop-through press window.
        timer = fallcd;
        if(col.gameObject.tag == "Environment"){
            isWalled = true;
        }
    }

    void OnTriggerStay2D(Collider2D col){
        if(col.gameObject.tag == "Environment"){
            isWalled = true;
        }
        if(col.gameObject.tag == "Fall_plat" && falling == true){
            fallEffector = col.GetComponent<PlatformEffector2D>();
            // The effector is stored so the exit callback can restore its arc.
            fallEffector.surfaceArc = -180;
        }
    }
    void OnTriggerExit2D(Collider2D col){
        // Any trigger exit clears isWalled, including exits from colliders not tagged
        // "Environment".
        isWalled = false;
        if(col.gameObject.tag == "Fall_plat" && falling == true){
            // Restores the arc on the effector saved while inside it.
            fallEffector.surfaceArc = 180;
            falling = false;
            downcliptracks = 0;
        }
    }

    /// <summary>
    /// The sign of knockbackDirection sets the direction of the horizontal impulse. dmg is clamped
    /// to current health, so health does not go below zero from one hit.
    /// </summary>
    public void Hurt(float knockbackDirection, int dmg) {
        //health takes the amount of dmg given except when dmg > health
        //health is a float so that healthbars are easier to set up than a collection of hearts
        if (dmg > health) {
            dmg = (int)health;
        }
        
        //the player is only damaged when the damage cooldown has expired
        if (damageTimer.ElapsedMilliseconds <= 0) {
            damageTimer.Start();
            rid.velocity = Vector2.zero;
            rid.AddForce(Vector2.up * knockbackHeight, ForceMode2D.Impulse);
            rid.AddForce(Vector2.right * knockbackSpeed * knockbackDirection, ForceMode2D.Impulse);
            if (isDamaged == false) {
                isDamaged = true;
                health = health - dmg;
            }
            gameObject.GetComponent<Animation>().Play("A_hurt");
            
            FindObjectOfType<Audiomanger>().Play("hurt");
            FindObjectOfType<Audiomanger>().Play("hurt");
        }

        // This check runs on every call, even during the cooldown. Health at 0 or below freezes
        // the body, turns off both colliders and starts the death countdown.
        if (health <= 0) {
            FindObjectOfType<Audiomanger>().Play("jojos");
            startNANI = true;
            rid.constraints = RigidbodyConstraints2D.FreezePosition;
            box.enabled = false;
            wallcoll.enabled = false;
        }
    }

    void Die() {
        
        // The "Main Camera" object found in Start and Awake must carry the Death_menu.
        deathMenu.GetComponent<Death_menu>().DisplayDeathMenu(true);
    }

    public void heal (float recover) {
        // One point is added per step, up to recover steps, and stops at maxHealth. For example,
        // health 95 with recover 10 stops at 100 after 5 steps, and recover 2.5 runs 3 steps (i =
        // 0, 1, 2).
        for (float i = 0f; health < maxHealth && i < recover; i = i + 1) {
            health = health + 1;
        }
    }
}
