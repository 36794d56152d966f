/*
 * Runs one enemy's mode and status machine. While happy, it cycles through patrol points. Once it
 * is aggressive (by damage below anger_Threshold or by alert_Enemy), it chases the player's hit
 * point and attacks within attacking_Dist. Four seconds later it swims to a fake target and fakes
 * an attack there, and after another four seconds it chases the player again. Update picks the
 * target each frame and Move_Towards_Target moves and turns toward it. ApplyDamage lowers health
 * and leads to death.
 */
using UnityEngine;

public class Enemy_AI : MonoBehaviour {

    public enum enemyMode{
        none,
        happy,
        aggressive
    }
    public enemyMode ref_enemyMode;

    public enum enemyStatus{
        none,
        idle,
        petroling,
        chasing,
        attacking,
        fake_chasing,
        fake_attacking,
        hiding,
        death
    }
    public enemyStatus ref_enemyStatus;

    public float health;
    public float anger_Threshold;
    [HideInInspector]
    public float damgae_per_Bullet;
    public float damgae_per_hit;
    public float attacking_Dist;
    [HideInInspector]
    public Transform[] ref_Petroling_POS;
    [HideInInspector]
    public Transform[] ref_Hiding_POS;
    [HideInInspector]
    public Transform[] ref_Fake_Targets_POS;
    public float basic_speed;
    public float player_chase_speed;
    public float fake_chase_speed;
    float speed;
    Animation ref_anim;
    CharacterController controller;

    Transform current_Target;
    /// <summary>
    /// The patrol, hiding and fake cursors start at 1 and wrap back to 1, so element 0 of each
    /// array is never returned. Each array needs at least two elements.
    /// </summary>
    int pet_Index = 1;
    int hid_Index = 1;
    int fak_Index = 1;
    bool is_Alert;
    [HideInInspector]
    public bool can_Move = true;

    int counter_enemy;

	// Use this for initialization
	void Start () {
        set_BasicParams();
	}

    /// <summary>
    /// health is forced to 100 here, so any value set in the inspector is overwritten at Start.
    /// </summary>
    void set_BasicParams(){
        ref_anim = this.GetComponent<Animation>();
        speed = basic_speed;
        health = 100;
        ref_anim = this.GetComponent<Animation>();
        ref_anim.Play("swim idle");
        controller = this.GetComponent<CharacterController>();
       
    }

    /// <summary>
    /// With 4 fake points, successive calls return elements 1, 2, 3, 1, 2, and so on.
    /// </summary>
    Transform get_FakePOS()
    {
        Transform ref_Target = ref_Fake_Targets_POS[fak_Index];
        fak_Index++;

    

        if (fak_Index >= ref_Fake_Targets_POS.Length)
            fak_Index = 1;

        return ref_Target;
    }

    Transform get_PetrolingPOS(){
        Transform ref_Target = ref_Petroling_POS[pet_Index];
        pet_Index++;
     
        

        if (pet_Index >= ref_Petroling_POS.Length)
            pet_Index = 1;

        return ref_Target;

    }

    Transform get_HidingPOS()
    {
        Transform ref_Target = ref_Hiding_POS[hid_Index];
        hid_Index++;

      

        if (hid_Index >= ref_Hiding_POS.Length)
            hid_Index = 1;

        return ref_Target;
    }

    /// <summary>
    /// Only the first call has effect. Status is left unchanged, so Update starts a chase only if
    /// the enemy is patrolling at that moment.
    /// </summary>
    public void alert_Enemy(){
        if (is_Alert)
            return;
       
        ref_enemyMode = enemyMode.aggressive;
        is_Alert = true;
    }

    /// <summary>
    /// Runs through Invoke four seconds after an attack starts. It acts only if the status is still
    /// attacking, so an enemy that died meanwhile stays dead.
    /// </summary>
    void fake_Target(){
        if (ref_enemyStatus.Equals(enemyStatus.attacking)) {
            ref_anim.Play("swim idle");
            can_Move = true;
            ref_enemyStatus = enemyStatus.fake_chasing;
            set_Enemy_Target(get_FakePOS());
            speed = fake_chase_speed;
        }
    }
    /// <summary>
    /// Invoked four seconds after a fake attack. It sends the enemy back after the player at chase
    /// speed.
    /// </summary>
    void chase_target_Again()
    {
        if (ref_enemyStatus.Equals(enemyStatus.fake_attacking)) {
            ref_anim.Play("swim idle");
            can_Move = true;
            speed = player_chase_speed;
            ref_enemyStatus = enemyStatus.chasing;
            set_Enemy_Target(Singleton<Game_Controller>.Instance.ref_Scene_Controller.get_Player_hit_PT());
        }
    }

	// Update is called once per frame
	void Update () {
        // Without a current_Target the distance checks below are skipped and the enemy stays put.
        if (ref_enemyMode.Equals(enemyMode.happy)) {
            // Patrol starts only from idle. A happy enemy left at status none never gets a target.
            if (ref_enemyStatus.Equals(enemyStatus.idle)) {
                ref_enemyStatus = enemyStatus.petroling;
                set_Enemy_Target(get_PetrolingPOS());
            }
            
            // Reaching within 2 units of a patrol point moves the cursor on to the next one.
            if (current_Target != null && Vector3.Distance(current_Target.position, transform.position) < 2 && ref_enemyStatus.Equals(enemyStatus.petroling)) {
                set_Enemy_Target(get_PetrolingPOS());
            }
        } else if (ref_enemyMode.Equals(enemyMode.aggressive)) {
            // Chasing starts only from petroling. An alerted enemy that never began patrolling has
            // no target and does not move.
            if (ref_enemyStatus.Equals(enemyStatus.petroling)) {
                speed = player_chase_speed;
                ref_enemyStatus = enemyStatus.chasing;
                set_Enemy_Target(Singleton<Game_Controller>.Instance.ref_Scene_Controller.get_Player_hit_PT());
            }
            // In fake_chasing, current_Target is the fake point, so reaching it triggers the fake
            // attack.
            if (current_Target != null && Vector3.Distance(current_Target.position, transform.position) < attacking_Dist)
            {
                if (ref_enemyStatus.Equals(enemyStatus.chasing)) {
                    can_Move = false;
                    ref_enemyStatus = enemyStatus.attacking;
                    if (Singleton<Game_Controller>.Instance.ref_soundController != null)
                        Singleton<Game_Controller>.Instance.ref_soundController.cage_HITSound();
                    ref_anim.Play("attack");
                    // Invoke looks the method up by name, so renaming fake_Target breaks this call
                    // without a compile error.
                    Invoke("fake_Target", 4f);
                }
                else if (ref_enemyStatus.Equals(enemyStatus.fake_chasing)) {
                    can_Move = false;
                    ref_anim.Play("attack");
                    ref_enemyStatus = enemyStatus.fake_attacking;
                    Invoke("chase_target_Again", 4f);
                }
            }
        }


        Move_Towards_Target();
	}

    void set_Enemy_Target(Transform ref_target){
      current_Target = ref_target;
        
    }

    void Move_Towards_Target(){
        // A null target gives no direction, so the enemy stays put.
        Vector3 direction = current_Target != null ? current_Target.position - transform.position : Vector3.zero;
        // Speed is per second. For example, speed 3 at 60 frames per second moves 0.05 units each
        // frame.
        Vector3 velocity = direction.normalized * speed * Time.deltaTime;

        if (can_Move)
            controller.Move(velocity);

        if (current_Target != null)
        {
            Quaternion newDirection = Quaternion.LookRotation(current_Target.transform.position - transform.position);
            // Turning runs even when can_Move is false, so a stopped or attacking enemy keeps
            // facing its target.
            transform.rotation = Quaternion.Slerp(transform.rotation, newDirection, Time.smoothDeltaTime * 5.0f);
        }
    }

    public void ApplyDamage(int Damage){
        if (ref_enemyStatus.Equals(enemyStatus.death))
            return;
        
        print("kiro damage is "+ Damage);
        // From 100 health with anger_Threshold 50, a hit of 60 leaves 40, which alerts the enemy.
        health -= Damage;
        if(health < anger_Threshold && !is_Alert){
            alert_Enemy();
        }
        
        if(health <= 0)
        {
            emeyDied();
        }
    }

    void emeyDied(){
        if (ref_enemyStatus.Equals(enemyStatus.death))
            return;
        can_Move = false;
        ref_enemyStatus = enemyStatus.death;
        ref_anim.CrossFade("death");
        Singleton<Game_Controller>.Instance.ref_Scene_Controller.enemie_Died();

        counter_enemy++;
       
        // The five-second delay leaves time for the death animation before the object is removed.
        Destroy(this.gameObject,5f);
    }

}
