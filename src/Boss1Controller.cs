/*
 * Runs a boss that cycles through walking, deciding and charging on one countdown,
 * timemanipulator, which starts at time = stoptimer + pausetimer + delaytimer. With 3, 1 and 2 the
 * boss walks toward the player while the countdown is between 6 and 3. Between 3 and 1 it decides
 * once whether to charge and which way to face. Below 1 it launches at 50 units per second.
 * Collisions end the charge and push the countdown to time + timestoppedatwall, a rest before
 * walking resumes. Only a wall hit opens attWindow, the state in which Hurt lowers health.
 */
using UnityEngine;

public class Boss1Controller : MonoBehaviour
{
    private Transform boss;
    private Transform player;
    private Transform deathgate;
    private GameObject playerob;
    public float leftwallx;
    public float rightwallx; 
    public float chargespeed;
    public float walkspeed;
    public float stoptimer;
    public float pausetimer;
    public float timemanipulator;
    public float timestoppedatwall;
    /// <summary>
    /// Health is copied into starthealth in Start, so a player death can restore it.
    /// </summary>
    public int bosshealth;
    private int starthealth; 
    public int damage;
    private float funtimer;
    private float playerx;
    private float time;
    private float chargecounter;
    private float timerstopper;
    private Vector2 target;
    private Vector2 chargetarget;
    private Vector2 temptarget;
    private Vector2 originalatklocation;
    private Vector2 buahahatarget;

    private float delaytimer = 2f;
    private bool starttimer;
    private bool charge;
    private bool goleft;
    private bool chargestart;
    private bool attWindow;
    private float playerhealth;
    public string gatename;

    private Rigidbody2D rid;
    private Rigidbody2D bossrid;
    private PlayerCon_V2 playerscript;
    private SpriteRenderer spr;
    
    public GameObject bossObject;
    // Start is called before the first frame update
    void Start()
    {
        

        starthealth = bosshealth;

        playerob = GameObject.Find("Player");
        playerscript = playerob.GetComponent<PlayerCon_V2>();
        boss = GetComponent<Transform>();
        player = GameObject.Find("Player").GetComponent<Transform>();
        // The countdown restarts from this total on each cycle, and time keeps the value for later
        // resets.
        timemanipulator = stoptimer + pausetimer + delaytimer;
        time = timemanipulator;
        rid = GameObject.Find("Player").GetComponent<Rigidbody2D>();
        bossrid = GetComponent<Rigidbody2D>();
        spr = GetComponent<SpriteRenderer>();
        // gatename must name an existing scene object; it is moved to the boss's position when the
        // boss dies.
        deathgate = GameObject.Find(gatename).GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {

        playerhealth = playerscript.health;

        // flipX is set when the boss faces right (goleft false) and cleared when it faces left.
        if(goleft == false){
                spr.flipX = true;
        }
        else{
            spr.flipX = false;

        }
        Debug.Log(playerhealth);
        // While the player's health is zero or below, the boss is restored to full health and
        // placed at x = 0 each frame.
        if(playerhealth <= 0){
            bosshealth = starthealth;
            boss.position = new Vector2(0,boss.position.y);
        }
        timemanipulator -= Time.deltaTime;
        playerx = player.position.x;
        target = new Vector2(playerx, boss.position.y);
        if(starttimer){
           funtimer -= Time.deltaTime;
        }
        
        Debug.Log(funtimer);
        // Walk phase: the countdown must be below time, so a countdown pushed above time by a
        // collision leaves velocity untouched until it falls back.
        if(timemanipulator > pausetimer + delaytimer && timemanipulator < time){
            left();
            if(goleft){
                bossrid.velocity = new Vector2(-2,0);
            }
            else{
                bossrid.velocity = new Vector2(2,0);
            }
        }
        else if(timemanipulator < pausetimer + delaytimer && timemanipulator > pausetimer){
            // chargecounter makes this decision run once per cycle; the collision handler clears
            // it again.
            if(chargecounter == 0){
                usecharge();
                chargecounter = 1;
                left();
            }
        }
        else if(timemanipulator < pausetimer && timemanipulator > 0){
            // Pinning the countdown at pausetimer keeps the boss in this phase until charge or
            // chargestart is set.
            timemanipulator = pausetimer;
            
            if(charge || chargestart){
                if(goleft == true){
                    bossrid.velocity = new Vector2(-50,0);

                }
                else if(goleft == false){
                    bossrid.velocity = new Vector2(50,0);
                }
                
                chargestart = true;
                // Pushing the countdown above time skips every phase, so the charge velocity lasts
                // until a collision.
                timemanipulator = time + timestoppedatwall;
            }
        }
        else if(timemanipulator < pausetimer && timemanipulator <= 0){
            timemanipulator = time;
        }

        
        // When funtimer goes negative it is stopped and reset to 3.
        if(funtimer < 0){
            starttimer = false;
            funtimer = 3;
        }
    }
    void OnCollisionEnter2D(Collision2D otherthing){
        if(otherthing.transform.tag == "Player"){
            chargestart = false;
            chargecounter = 0;
            bossrid.velocity = Vector2.zero;
            if(goleft == true){
                // The player is knocked up and in the direction the boss was moving.
                rid.velocity = new Vector2(-10,10);
            }
            else{
                rid.velocity = new Vector2(10,10);
            }
            // This pause is the same one set after a wall hit, a rest of timestoppedatwall seconds
            // before walking.
            timemanipulator = time + timestoppedatwall;
            player.GetComponent<PlayerCon_V2>().Hurt(0, damage);
        }
        if(otherthing.transform.tag == "Environment"){
            chargestart = false;
            chargecounter = 0;
            // The boss is nudged away from the nearer wall. MoveTowards moves it at most
            // Time.deltaTime units toward a point 1 unit off, so the step is small. If both walls
            // are equally far away, neither branch moves it.
            if(Mathf.Abs(boss.position.x - rightwallx) < Mathf.Abs(boss.position.x - leftwallx)){
                temptarget = new Vector2(boss.position.x - 1,boss.position.y);
                boss.position = Vector2.MoveTowards(boss.position, temptarget, Time.deltaTime * 1);


            }
            else if(Mathf.Abs(boss.position.x - rightwallx) > Mathf.Abs(boss.position.x - leftwallx)){
                temptarget = new Vector2(boss.position.x + 1,boss.position.y);
                boss.position = Vector2.MoveTowards(boss.position, temptarget, Time.deltaTime * 1);

            }
            timemanipulator = time + timestoppedatwall;
            // Hitting a wall is the only thing that opens the window for damage; any collision
            // with something else closes it again.
            attWindow = true;
        }
        else{
            attWindow = false;
        }
    }
    void usecharge(){
        // With the player 7 units away the boss charges; at 3 units charge is false and the charge
        // phase does not launch.
        if(Mathf.Abs(playerx - boss.position.x) >= 5){
            charge = true;
        }
        else if(Mathf.Abs(playerx - boss.position.x) < 5){
            charge = false;
        }
    }
    void left(){
        // When the x values are equal, goleft keeps its previous value.
        if(playerx < boss.position.x){
            goleft = true;
        }
        else if(playerx > boss.position.x){
            goleft = false;
        }
    }
    public void Hurt(int dmg){
        if(attWindow){
            this.gameObject.GetComponent<Animation>().Play("A_hurt");
            bosshealth -= dmg;
            
        }
        // The death check runs on every call, even when the window is closed and no damage was
        // applied.
        if(bosshealth <= 0){
            deathgate.position = new Vector2(boss.position.x,boss.position.y);
            Destroy(bossObject);
            
           
        }
    
    }
}
