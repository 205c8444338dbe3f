/*
 * When a non-trigger collider tagged "Mob" enters this trigger, "Hurt" is sent up its hierarchy
 * with the damage value.
 */
using UnityEngine;

public class Attack_melee : MonoBehaviour
{
    public int damage = 15;
    public GameObject mob;

    void OnTriggerEnter2D(Collider2D col)
    {
        if(!col.isTrigger && col.CompareTag("Mob")){
            col.SendMessageUpwards("Hurt", damage);
        }
    }
}
