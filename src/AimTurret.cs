/*
 * Fires bullets at the player in timed bursts. Each unpaused frame Update reads the turret and
 * player positions. After reload seconds on reloadTimer it aims at the player and fires, then
 * fires follow-up shots every burst seconds until burstCounter reaches three. Shoot raises that
 * shared counter, and Update clears it together with isBursting. Start must run first because it
 * creates the stopwatch and finds the body and the player.
 */
using UnityEngine;
using System.Diagnostics;

public class AimTurret : MonoBehaviour
{
    public GameObject bullet;
    public float bulletSpeed = 10.0f;
    public float reload = 3.0f;
    public float burst = 0.2f;
    public float burstAmount = 3.0f;
    public float bulletRange = 30.0f;

    public float burstCounter;
    public bool isBursting;

    public float turretX;
    public float turretY;
    public float turretZ;

    private Rigidbody2D rBody;
    private GameObject player;
    private Stopwatch reloadTimer;

    public float playerX;
    public float playerY;
    
    // Start is called before the first frame update
    void Start()
    {
        rBody = GetComponent<Rigidbody2D>();

        // A zero gravity scale keeps the turret's body from falling under physics.
        rBody.gravityScale = 0;

        reloadTimer = new Stopwatch();
        reloadTimer.Start();

        // Finding by name means the scene needs an object called Player, or the reads in Update
        // fail.
        player = GameObject.Find("Player");

        playerX = 0;
        playerY = 0;
        burstCounter = 0;

        turretX = 0;
        turretY = 0;
        turretZ = 0;

    }

    // Update is called once per frame
    void Update()
    {
        // The stopwatch runs on wall time, so it is held while the game is paused.
        if(Time.timeScale == 0){
            reloadTimer.Stop();
            return;
        }
        // This resumes the stopwatch after a pause; calling Start on a stopwatch that is already
        // running leaves it unchanged.
        reloadTimer.Start();
        turretX = rBody.transform.position.x;
        turretY = rBody.transform.position.y;
        turretZ = rBody.transform.rotation.z;
        playerX = player.transform.position.x;
        playerY = player.transform.position.y;
        // Ending the burst here, before the firing checks, makes the next shot wait a full reload.
        if(burstCounter >= 3){
            burstCounter = 0;
            isBursting = false;
        }

        // The burst branch is tested first, so while bursting the shorter interval drives firing.
        // With burst 0.2 and reload 3: a shot at 3000 ms sets the count to 1, then shots at +200
        // ms and +400 ms bring it to 3, and the burst ends on the next frame.
        if(reloadTimer.ElapsedMilliseconds >= burst * 1000 && isBursting == true){
            reloadTimer.Reset();
            reloadTimer.Start();

            Shoot();
        }
        else if(reloadTimer.ElapsedMilliseconds >= reload * 1000){
            reloadTimer.Reset();
            reloadTimer.Start();

            isBursting = true;
            // Only the opening shot of a burst re-aims, so the follow-up shots keep that heading.
            Aim(playerX, playerY);
            Shoot();
        }

    }
    void Shoot(){
        // The bullet spawns at the turret with the turret's current rotation, which Aim set.
        GameObject newBullet = Instantiate(bullet, transform.position, transform.rotation);

        newBullet.GetComponent<BulletScript>().SetSpeed(bulletSpeed);
        newBullet.GetComponent<BulletScript>().range = bulletRange;

        burstCounter++;
    }
    void Aim(float x, float y){
       float deltaY = y - turretY;
       float deltaX = x - turretX;

       // Atan2 gives the angle from the positive x axis. A player 5 units straight above the
       // turret gives 90 degrees.
       float angle = Mathf.Atan2(deltaY, deltaX) * Mathf.Rad2Deg;

       this.transform.rotation = Quaternion.Euler(new Vector3(0,0,angle));
    }

}
