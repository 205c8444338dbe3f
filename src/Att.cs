/*
 * Handles a melee attack on the Z key. It fires the "Attack" animation, enables the hit trigger
 * collider and freezes the Rigidbody2D in place for a fixed countdown, then undoes all three. A
 * ground-circle check runs each frame and allows only one attack in the air until the body is
 * grounded again.
 */
using UnityEngine;

public class Att : MonoBehaviour
{
    private bool Mattack;
    private float attacktime;
    private float attackcd = 0.4f;
    private float freezestop = 0.2f;
    public Transform groundPoint;
    public float radius;
    public LayerMask groundMask;
    private bool isGrounded;
    private bool aircount;
    public Collider2D Atrig;
    private Animator Anim;
    private Rigidbody2D rid;

    void Awake()
    {
        Anim = gameObject.GetComponent<Animator>();
        Atrig.enabled = false;
        rid = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // The body counts as grounded when any collider on groundMask lies within radius of
        // groundPoint.
        isGrounded = Physics2D.OverlapCircle(groundPoint.position, radius, groundMask);

        if (isGrounded)
        {
            aircount = false;
        }

        // Once set by an attack in the air, aircount blocks further attacks until the ground check
        // clears it.
        if(Input.GetKeyDown(KeyCode.Z) && Mattack == false && aircount == false){
            Anim.SetTrigger("Attack");
            Mattack = true;
            // The countdown starts at 0.4 seconds. At 60 fps this lasts about 24 frames.
            attacktime = attackcd;
            rid.constraints = RigidbodyConstraints2D.FreezePositionY | RigidbodyConstraints2D.FreezePositionX;

            Atrig.enabled = true;

            if(isGrounded == false){
                aircount = true;
            }

        }

        if(Mattack == true){
            if(attacktime > 0){
                attacktime -= Time.deltaTime;
            }
            else if(attacktime <= freezestop){

                Mattack = false;
                
                Atrig.enabled = false;

                rid.constraints = RigidbodyConstraints2D.None;

                // This replaces the None set just above, so in the end only rotation stays frozen.
                rid.constraints = RigidbodyConstraints2D.FreezeRotation;
                
            }
        }
    }

    /// <summary>
    /// Draws the ground-check circle in the editor so radius can be tuned.
    /// </summary>
    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(groundPoint.position, radius);
    }


}
