/*
 * Tracks an enemy's health, which Start sets to 100. When health reaches zero or below, it plays
 * the death animation and destroys the object a second later.
 */
using UnityEngine;

public class DamageEnemy : MonoBehaviour
{
    public float health;
    public bool isDie;
    Animation ref_anim;


	// Use this for initialization
	void Start () 
    {
        ref_anim = GetComponent<Animation>();
        isDie = false;
        health = 100;
	    
	}
	
	// Update is called once per frame
	void Update () 
    {
	    
	}
    public void ApplyDamage(int Damage)
    {
        // Ignores hits during the one-second delay before removal.
        if (isDie)
        {
            return;
        }
        print("weldenia damage is " + Damage);
        health -= Damage;
        if (health <= 0)
        {
            isDie = true;
            ref_anim.CrossFade("death");
            Destroy(gameObject, 1f);
        }
    }
}
