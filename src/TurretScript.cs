/*
 * Fires bullets in bursts while the player is inside an axis-aligned box around the turret. A
 * Stopwatch measures wall time between shots: once reload seconds pass, a burst starts, and
 * further shots follow every burst seconds until burstCounter reaches burstAmount. Shoot spawns a
 * BulletScript projectile as a child of the turret and passes it speed and range.
 */
using UnityEngine;
using System;
using System.Diagnostics;


public class TurretScript : MonoBehaviour
{
    private Rigidbody2D rBody;
    private GameObject player;
    public GameObject bullet;
    public float bulletSpeed = 10f;
    public float turretRangeX = 50f;
    public float turretRangeY = 50f;
    public float reload = 3f;
    public float burst = 0.2f;
    public float burstAmount = 3f;
    public float bulletRange = 30f;
    private Stopwatch reloadTimer;
    public float burstCounter;
    public bool isBursting;
    public float turretX;
    public float turretY;
    public float turretZ;

    // Start is called before the first frame update
    void Start()
    {
        rBody = GetComponent<Rigidbody2D>();
        rBody.gravityScale = 0f;
        player = GameObject.Find("Player");
        reloadTimer = new Stopwatch();
        reloadTimer.Start();
        burstCounter = 0;

        turretX = 0;
        turretY = 0;
        turretZ = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // The stopwatch runs on wall time, so it is held while the game is paused.
        if(Time.timeScale == 0) {
            reloadTimer.Stop();
            return;
        }
        reloadTimer.Start();
        if(IsEntityClose(player, turretRangeX, turretRangeY)) {
            // With the defaults reload 3, burst 0.2 and burstAmount 3, shots fire at 3.0, 3.2 and
            // 3.4 s; the counter then resets, and the next volley waits another 3 s.
            if (burstCounter >= burstAmount) {
                burstCounter = 0;
                isBursting = false;
            }
            if(reloadTimer.ElapsedMilliseconds >= burst * 1000 && isBursting) {
                reloadTimer.Reset();
                reloadTimer.Start();
                Shoot();
            } 
            else if(reloadTimer.ElapsedMilliseconds >= reload * 1000) {
                reloadTimer.Reset();
                reloadTimer.Start();
                isBursting = true;
                Shoot();
            }


        }

        turretX = rBody.transform.position.x;
        turretY = rBody.transform.position.y;
        turretZ = rBody.transform.position.z;
    }

    private void Shoot() {
        GameObject newBullet = Instantiate(bullet, transform.position, transform.rotation);
        newBullet.GetComponent<BulletScript>().SetSpeed(bulletSpeed);
        newBullet.GetComponent<BulletScript>().range = bulletRange;
        // Parenting makes the bullet follow the turret if the turret moves.
        newBullet.transform.parent = transform;
        burstCounter += 1;
    }
    
    /// <summary>
    /// Each axis is checked separately, so the range is a rectangle, not a circle: an offset of
    /// (40, 40) with both ranges at 50 is in range.
    /// </summary>
    private bool IsEntityClose(GameObject entity, float rangeX, float rangeY) {
            float x = entity.transform.position.x - transform.position.x;
            float y = entity.transform.position.y - transform.position.y;
            return Math.Abs(x) <= rangeX && Math.Abs(y) <= rangeY;
    }
}
