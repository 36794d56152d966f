/*
 * Drives an enemy with a CharacterController through a state machine, where mode (happy or
 * aggressive) picks the behaviour and status tracks the current step. Happy mode patrols through
 * ref_Petroling_POS, while aggressive mode chases the player's hit point, attacks, runs to a fake
 * target, attacks there and returns to the chase, with 4 second Invoke delays between those steps.
 * Every frame ends in Move_Towards_Target, which moves and turns toward current_Target.
 * ApplyDamage lowers health, switches to aggressive once health is below 90, and kills the enemy
 * at zero or less.
 */
using UnityEngine;

public class Movement_Test : MonoBehaviour {

    public float health;
    public bool isDie;

    Animation ref_anim;

    public float speed;
    CharacterController controller;
    Transform current_Target;
    public enemyStatus ref_enemyStatus;

    public enemyMode ref_enemyMode;

    public Transform[] ref_Petroling_POS,
                       ref_Hiding_POS,
                       ref_Fake_Targets_POS;

    /// <summary>
    /// Each cursor starts at 1 and wraps back to 1, so the getters cycle from element 1 to the end
    /// and never return element 0; each array needs at least two entries.
    /// </summary>
    int pet_Index = 1,
        hid_Index = 1,
        fak_Index = 1;

    /// <summary>
    /// Cleared while an attack plays and on death; Move_Towards_Target only moves the controller
    /// while this is true, but turning toward the target continues.
    /// </summary>
    [HideInInspector]
    public bool can_Move = true;

    #region BasicParams
    // Use this for initialization
    void Start()
    {
        set_BasicParams();
    }

    void set_BasicParams()
    {

        ref_anim = GetComponent<Animation>();
        isDie = false;
        health = 100;

        ref_anim = GetComponent<Animation>();
        ref_anim.Play("swim idle");
        controller = GetComponent<CharacterController>();
    }
    #endregion


    /// <summary>
    /// Returns the element at the cursor, then advances it; with four entries, successive calls
    /// yield elements 1, 2, 3, 1, 2.
    /// </summary>
    Transform get_FakePOS()
    {
        Transform ref_Target = ref_Fake_Targets_POS[fak_Index];
        fak_Index++;
        if (fak_Index >= ref_Fake_Targets_POS.Length)
        {
            fak_Index = 1;
        }
        return ref_Target;
    }
    Transform get_PetrolingPOS()
    {
        Transform ref_Target = ref_Petroling_POS[pet_Index];
        pet_Index++;
        if (pet_Index >= ref_Petroling_POS.Length)
        {
            pet_Index = 1;
        }
        return ref_Target;
    }

    Transform get_HidingPOS()
    {
        Transform ref_Target = ref_Hiding_POS[hid_Index];
        hid_Index++;
        if (hid_Index >= ref_Hiding_POS.Length)
        {
            hid_Index = 1;
        }
        return ref_Target;
    }

    bool is_Alert;

    public void alert_Enemy()
    {
        if (is_Alert) return;
        ref_enemyMode = Movement_Test.enemyMode.aggressive;
        is_Alert = true;
    }

    /// <summary>
    /// Called by Invoke four seconds after an attack starts; the status check makes it do nothing
    /// if the enemy has died or otherwise left attacking in the meantime.
    /// </summary>
    void fake_Target()
    {

        if (ref_enemyStatus.Equals(Movement_Test.enemyStatus.attacking))
        {
            ref_anim.Play("swim idle");
            can_Move = true;
            ref_enemyStatus = Movement_Test.enemyStatus.fake_chasing;
            set_Enemy_Target(get_FakePOS());
            speed = 7f;
        }
    }

    /// <summary>
    /// Invoked four seconds after the enemy reaches a fake target; it puts the enemy back on the
    /// player's hit point at speed 5.
    /// </summary>
    void chase_target_Again()
    {
        if (ref_enemyStatus.Equals(Movement_Test.enemyStatus.fake_attacking))
        {
            ref_anim.Play("swim idle");
            can_Move = true;
            speed = 5;
            ref_enemyStatus = Movement_Test.enemyStatus.chasing;
            set_Enemy_Target(Singleton<Game_Controller>.Instance.ref_Scene_Controller.get_Player_hit_PT());
        }

    }

    public float test_Speed;
    #region moveEnemy
    /// <summary>
    /// Every mode reaches Move_Towards_Target; without a current_Target the enemy stays put. In
    /// happy mode an idle status sets one on the first frame.
    /// </summary>
    void Update()
    {

        if (ref_enemyMode.Equals(Movement_Test.enemyMode.happy))
        {
            if (ref_enemyStatus.Equals(Movement_Test.enemyStatus.idle))
            {
                ref_enemyStatus = Movement_Test.enemyStatus.petroling;
                set_Enemy_Target(get_PetrolingPOS());
            }

            // Within 2 units of the current patrol point, the next one is chosen.
            if (current_Target != null && Vector3.Distance(current_Target.position, transform.position) < 2 && ref_enemyStatus.Equals(Movement_Test.enemyStatus.petroling))
            {
               set_Enemy_Target(get_PetrolingPOS());
            }

        }
        else if (ref_enemyMode.Equals(Movement_Test.enemyMode.aggressive))
        {
            // An alerted enemy that was patrolling switches to chasing the player; other statuses
            // are not changed by this branch.
            if(ref_enemyStatus.Equals(Movement_Test.enemyStatus.petroling))
            {
                speed = 5;
                ref_enemyStatus = Movement_Test.enemyStatus.chasing;
                set_Enemy_Target(Singleton<Game_Controller>.Instance.ref_Scene_Controller.get_Player_hit_PT());
            }

            // Within 3 units the enemy stops and attacks; attacking and fake_attacking match
            // neither branch, so each Invoke is scheduled only once per arrival.
            if(current_Target != null && Vector3.Distance(current_Target.position, transform.position) < 3) {
                if(ref_enemyStatus.Equals(Movement_Test.enemyStatus.chasing))
                {
                    can_Move = false;
                    ref_enemyStatus = Movement_Test.enemyStatus.attacking;

                    ref_anim.Play("attack");

                    

                    Invoke("fake_Target",4);

                }
                else if(ref_enemyStatus.Equals(Movement_Test.enemyStatus.fake_chasing))
                {
                    can_Move = false;
                    ref_anim.Play("attack");
                    ref_enemyStatus = Movement_Test.enemyStatus.fake_attacking;
                    Invoke("chase_target_Again", 4);
                }
               
            }
        }

        Move_Towards_Target();
    }

    void set_Enemy_Target(Transform ref_target)
    {
        current_Target = ref_target;
    }

    void Move_Towards_Target()
    {
        Vector3 move_Dir = current_Target != null ? current_Target.position - transform.position : Vector3.zero;
        // At speed 5 and a 0.02 second frame, this is a step of 0.1 units toward the target.
        Vector3 MoveVector = move_Dir.normalized * speed * Time.deltaTime;
        if (can_Move)
        {
            controller.Move(MoveVector);
        }
        if (current_Target != null)
        {
            
            Quaternion rotation = Quaternion.LookRotation(current_Target.transform.position - transform.position);
            // The blend factor is five times the smoothed frame time, so the enemy eases round
            // rather than snapping to face the target.
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.smoothDeltaTime * 5);
        }
    }
    #endregion
    public void ApplyDamage(int Damage)
    {
        // Damage taken after death is ignored.
        if (ref_enemyStatus.Equals(Movement_Test.enemyStatus.death)) return;

        print("weldenia damage is " + Damage);

        health = health - Damage;

        // Starting from 100, damage totalling more than 10 drops health below 90 and alerts the
        // enemy.
        if(health < 90 && !is_Alert)
        {
            alert_Enemy();
        }

        if (health <= 0)
        {
            emeyDied();
        }

    }
    
    void emeyDied()
    {
       if (ref_enemyStatus.Equals(Movement_Test.enemyStatus.death)) return;
        can_Move = false;
        ref_enemyStatus = Movement_Test.enemyStatus.death;
        ref_anim.CrossFade("death");
        Singleton<Game_Controller>.Instance.ref_Scene_Controller.enemie_Died();
        // The 3 second delay leaves time for the death animation before the object is removed.
        Destroy(gameObject ,3);
    }

    public enum enemyMode
    {
        none,
        happy,
        aggressive
    }

    public enum enemyStatus
    {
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
}
