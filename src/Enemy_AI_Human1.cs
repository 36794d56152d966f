/*
 * Drives one human enemy through a state machine built from two enums: a mode (happy or
 * aggressive) and a status for the current action. Update raises the alert when the player is
 * near, then in happy mode wanders between random reachable points found by RandomPoint and pauses
 * at each one. In aggressive mode it chases the player's hit point, attacks, and then, through
 * timed Invoke calls, alternates between a run to a random point and a new chase. State changes
 * only store a target and set can_Move and speed, and Move_Towards_Target at the end of every
 * Update passes them to the NavMeshAgent.
 */
using UnityEngine;
public class Enemy_AI_Human1 : MonoBehaviour
{
    public float health;
    public float anger_Threshold;
    [HideInInspector]public float damgae_per_Bullet;
    public float damgae_per_hit;
    public float attacking_Dist;
    public float basic_speed;
    public float player_chase_speed;
    public float fake_chase_speed;

    //Never  change   this   speed value
    private float speed;

    Animator ref_anim;

    CharacterController controller;

    Vector3 current_Target;

    public enemyStatus ref_enemyStatus;
    public enemyMode ref_enemyMode;

    //POS  for  petroling (assign these object a specific place ) 
    [HideInInspector] public Transform[] ref_Petroling_POS;

    //POS  for  hiding (assign these object a  specific place) 
    [HideInInspector] public Transform[] ref_Hiding_POS;
    
    //POS  for  fake targets (assign these object a  specific place) 
    [HideInInspector] public Transform[] ref_Fake_Targets_POS;

    //Pos for private Index increament
    int pet_Index = 1;

    int hid_Index = 1;

    int fak_Index = 1;

    /// <summary>
    /// Seconds left of the pause at a reached patrol point; it counts down by Time.deltaTime and is
    /// refilled from default_stop_count.
    /// </summary>
    float stop_count;

    // status  that  describes that the  mode is  happy  or  angry  
    public enum enemyMode
    {
        none,

        happy,

        aggressive,
    }

    //  status  that  describes every action the enemy is performing when The   mode has changed 
    public enum enemyStatus
    {
        none,
        
        idle ,
        
        petroling,
        
        chasing,
        
        attacking,
        
        fake_chasing,

        fake_attacking,
        
        //  when the target  is  lost  
        hiding,
        
        //  Died
        death,
    }

    [HideInInspector]
    public bool can_Move = true;

    //Wether  we  are to  alert  him or   not 
    bool is_Alert ;

    /// <summary>
    /// Last point snapped onto the NavMesh by RandomPoint; get_calculated_Pt returns this field
    /// rather than its own out value.
    /// </summary>
    Vector3 ref_valid_POS;

    NavMeshAgent ref_agent;
    Vector3 s;


    //path array,used to get the result of path
    NavMeshPath path;

    /// <summary>
    /// Radius of the sphere around the centre in which RandomPoint picks candidate points.
    /// </summary>
    public float range = 30;

    GameObject ref_gameObj_origin;

    /// <summary>
    /// Distance to the player's hit point below which Update calls alert_Enemy each frame.
    /// </summary>
    public float ref_Alert_Range;

    int counter_enemy;
    private void Start ()
    {
        // The centre for random points is this enemy's own object, so each new wander or fake
        // point lies within range of where the enemy stands now, not where it spawned.
        ref_gameObj_origin =  base.gameObject;

        set_BasicParams();
    }

    Vector3   get_calculated_Pt (GameObject ref_Center_PT)
    {
        Vector3 ResultPoint;
        // If no reachable point is found, the enemy's own position is returned, so the new target
        // is already reached and a patrolling enemy at once starts another pause.
        if(RandomPoint(ref_Center_PT.transform.position, range, out ResultPoint))
        {
            return   ref_valid_POS;
        }
        else
        {
            
            return ref_gameObj_origin.transform.position;   
        }
    }

    void set_BasicParams ()
    {
        ref_agent = GetComponent<NavMeshAgent>();

        path = new NavMeshPath();

        ref_anim = GetComponent<Animator>();

        // Patrol speed; later states only replace it with player_chase_speed or fake_chase_speed.
        speed = basic_speed;

        // Health is reset to 100 here, so a value set in the inspector is replaced at start.
        health = 100;
        
        stop_count = default_stop_count;

        ref_anim = GetComponent<Animator>();
        ref_anim.Play("WalkCarryRifle1");

        controller = GetComponent<CharacterController>();
    }

    Transform   get_FakePOS ()
    {

        // The index starts at 1 and wraps back to 1, so the cycle runs over elements 1 to
        // Length-1, and the array needs at least two entries or the first read is out of range.
        Transform tempObj = ref_Fake_Targets_POS[fak_Index];

        fak_Index++;
        if(fak_Index >= ref_Fake_Targets_POS.Length)
        {
            fak_Index = 1;
        }

        return tempObj;

    }

    Transform   get_PetrolingPOS ()
    {
        
        Transform   tempObj =  ref_Petroling_POS[pet_Index];
        
        pet_Index ++;
        if(pet_Index >= ref_Petroling_POS.Length)
        {
            pet_Index = 1;
        }
        
        return tempObj;
        
    }

    Transform   get_HidingPOS ()
    {
        
        Transform   tempObj =  ref_Hiding_POS[hid_Index];
        
        hid_Index ++;
        if(hid_Index >= ref_Hiding_POS.Length)
        {
            hid_Index = 1;
        }

        return tempObj;
        
    }

    // here this function alerts the enemy
    public   void alert_Enemy()
    {
        // Repeated calls from Update or ApplyDamage return here, so the switch to aggressive mode
        // happens only once and is_Alert is never cleared.
        if(is_Alert)
        {
            return ;
        }
        ref_enemyMode =  enemyMode.aggressive;
        is_Alert = true;

    }

    void   fake_Target()
    {
        // Runs 4 seconds after an attack starts; the status check turns the call into a no-op if
        // the enemy has died or changed state meanwhile.
        if(ref_enemyStatus.Equals(enemyStatus.attacking))
        {
            ref_anim.Play("RunCarryRifle");
            
            can_Move = true;
            
            ref_enemyStatus =   enemyStatus.fake_chasing;
            
            set_Enemy_Target(get_calculated_Pt(ref_gameObj_origin));
            
            speed = fake_chase_speed;
        }
    }

    void   chase_target_Again()
    {
        // Same guard as fake_Target: only an enemy still in fake_attacking goes back to chasing
        // the player.
        if(ref_enemyStatus.Equals(enemyStatus.fake_attacking))
        {
            can_Move = true;

            ref_anim.Play("RunCarryRifle");

            speed = player_chase_speed;

            ref_enemyStatus = enemyStatus.chasing;

            set_Enemy_Target(Game_Controller.Instance.ref_Scene_Controller.get_Player_hit_PT().position);
        }
    }
	void Update ()
    {

        // Checked before the mode branches, so an enemy that comes within range starts its
        // aggressive handling in the same frame.
        if(Vector3.Distance(Game_Controller.Instance.ref_Scene_Controller.get_Player_hit_PT().position, transform.position) < ref_Alert_Range)
        {
            alert_Enemy();
        }

        if(ref_enemyMode.Equals(enemyMode.happy))
        {
            // Idle is only an entry state: the first happy frame turns it into patrolling with a
            // random target.
            if(ref_enemyStatus.Equals(enemyStatus.idle))
            {
                ref_enemyStatus =  enemyStatus.petroling;

                ref_anim.Play("WalkCarryRifle1");

                set_Enemy_Target(get_calculated_Pt(ref_gameObj_origin));
            }

            // With target reached (closer than 1 unit), the enemy stands and the timer runs; with
            // default_stop_count 4 and 60 frames per second, about 240 frames pass before a new
            // point is chosen.
            if((Vector3.Distance(current_Target,transform.position) < 1)&& ref_enemyStatus.Equals(enemyStatus.petroling))
            {
                can_Move = false;

                stop_count -= Time.deltaTime;

                ref_anim.Play("Idle1");
                
                if(stop_count <= 0)
                {
                    //  this  means have to wait for his time for next petrol
                    stop_count = default_stop_count;
                    
                    //  next info for petroling is  here
                    can_Move = true;

                    ref_enemyStatus = enemyStatus.petroling;

                    ref_anim.Play("WalkCarryRifle1");

                    set_Enemy_Target(get_calculated_Pt(ref_gameObj_origin));
                    
                }
                
            }
            
            
        }


        else if(ref_enemyMode == enemyMode.aggressive)
        {
            // Either peaceful status is turned into a chase once, after which the status no longer
            // matches this check.
            if(ref_enemyStatus.Equals(enemyStatus.petroling) || ref_enemyStatus.Equals(enemyStatus.idle))
            {
                can_Move = true;

                speed = player_chase_speed;

                ref_anim.Play("RunCarryRifle");

                ref_enemyStatus = enemyStatus.chasing;

                set_Enemy_Target(Game_Controller.Instance.ref_Scene_Controller.get_Player_hit_PT().position);
            }

            // The same distance test serves two cases: in chasing, current_Target is the player;
            // in fake_chasing it is the random point chosen by fake_Target.
            if(Vector3.Distance(current_Target,transform.position) < attacking_Dist)
            {
                if(ref_enemyStatus.Equals(enemyStatus.chasing))
                {
                    // Clearing the path and can_Move together stops the agent this frame, since
                    // Move_Towards_Target would otherwise keep steering toward the old
                    // destination.
                    ref_agent.ResetPath();
                    can_Move = false;

                    ref_enemyStatus = enemyStatus.attacking;

                    if(Game_Controller.Instance.ref_soundController!=null)
                    {
                        Game_Controller.Instance.ref_soundController.cage_HITSound();
                    }

                    ref_anim.Play("ShotRifle1");

                    Debug.Log ("hellos");

                    // The status leaves chasing at once, so this Invoke is scheduled a single time
                    // per attack rather than every frame.
                    Invoke("fake_Target",4f);
                }

                else if(ref_enemyStatus.Equals(enemyStatus.fake_chasing))
                {
                    can_Move = false;
                    
                    ref_anim.Play("ShotRifle1");
                    
                    ref_enemyStatus = enemyStatus.fake_attacking;
                    
                    // Completes the loop chasing, attacking, fake_chasing, fake_attacking,
                    // chasing, each attack lasting 4 seconds.
                    Invoke("chase_target_Again",4f);
                }

            }

            // the chasing target is reset every frame so the enemy keeps following the player
            if(ref_enemyStatus.Equals(enemyStatus.chasing))
            {

                set_Enemy_Target(Game_Controller.Instance.ref_Scene_Controller.get_Player_hit_PT().position);
            }
        }
 
        // Called every frame in every state, so the agent's destination and speed always follow
        // the latest current_Target, speed and can_Move.
        Move_Towards_Target();
            
	}

    public   float default_stop_count =  4;

    public   int   hit_for_path  =   20;

    void   set_Enemy_Target(Vector3 ref_target)
    {
        current_Target = ref_target;
    }

    void Move_Towards_Target()
    {
        
        if(can_Move)
        {
            
            // Moving uses a lower acceleration; stopping sets speed 0 and a higher acceleration so
            // the agent halts quickly.
            ref_agent.acceleration = 40;
            ref_agent.speed = speed;
            ref_agent.Resume();
            ref_agent.SetDestination(current_Target);
            
        }
        else
        {
            
            ref_agent.acceleration = 90;
            ref_agent.speed = 0;
            ref_agent.Stop();
            can_Move = false;
        }
    }

    //Game  controller  applies damage  on  script  by calling this function 
    public   void ApplyDamage(int Damage)
    {
        // A dead enemy ignores further hits, so enemie_Died cannot be reached twice from damage.
        if(ref_enemyStatus.Equals(enemyStatus.death))
        {
            return ;
        }

        print("Marlo damage is " +  Damage);
        this.health -= Damage;
        
        // For example, with anger_Threshold 50 and hits of 30: health goes 100, 70, 40, and the
        // second hit alerts the enemy.
        if(health <  anger_Threshold)
        {
            // alert  enemy when its health drops below the anger threshold
            if(!is_Alert)
            {
                alert_Enemy();
            }
            
        }

        
        // kill the enemy
        if(health <= 0)
        {
            
            emeyDied ();
        }
    }

    void   emeyDied ()
    {
        
        if(ref_enemyStatus.Equals(enemyStatus.death))
        {
            return ;
        }

        can_Move = false;

        ref_enemyStatus = enemyStatus.death;

        ref_anim.Play("death");
        
        Game_Controller.Instance.ref_Scene_Controller.enemie_Died ();
        
        counter_enemy ++;
        
        // The object is kept for 5 seconds after the death clip starts, then destroyed together
        // with this script.
        Destroy(this.gameObject,5f);
    }

    // this  function gives a random  point  around the specified  range   to  enemy  so he   can wander
    // around in that specified range which is based on world space
    // based on the center and range [  given  in editor  ]
    bool   RandomPoint(Vector3 center, float range,out Vector3 result)
    {
        // A partial or invalid path earns one more try while within hit_for_path, so the tries stay
        // bounded and hit_for_path keeps its set number.
        int tries = hit_for_path;
        // With hit_for_path 20, every partial or invalid path on iterations 0 to 20 adds one try,
        // so the loop runs at most 41 times; failed samples and failed CalculatePath calls add
        // none.
        for(int i = 0;i < tries;i ++)
        {
            Vector3 randomPoint = center + Random.insideUnitSphere * range;

            NavMeshHit hit;
            // The random point may lie off the mesh; SamplePosition snaps it to the nearest
            // NavMesh point within 2 units or fails.
            if(NavMesh.SamplePosition(randomPoint, out hit, 2f, NavMesh.AllAreas))
            {
                Debug.Log("iteration are" + hit_for_path);
                result = hit.position;

                ref_valid_POS = result;

                // Only a complete path returns true; partial and invalid paths fall through to the
                // next try, though ref_valid_POS keeps the rejected point.
                if (ref_agent.CalculatePath(ref_valid_POS, path))
                {
                    switch(path.status)

                    {
                        case NavMeshPathStatus.PathComplete:

                            result = hit.position;
                            ref_valid_POS = result;
                            Debug.Log ("Marlo Selected path is " + ref_agent.CalculatePath(ref_valid_POS, ref_agent.path));
                            return  true;

                        case NavMeshPathStatus.PathPartial :

                            if(i <= hit_for_path)
                            {
                                tries ++;
                            }

                            Debug.Log ("Partial");

                            break ;

                        case NavMeshPathStatus.PathInvalid :

                            if(i <= hit_for_path)
                            {
                                tries ++;
                            }
                            Debug.Log("Invalid");

                        break;

                    }

                }

            }
            
        }

        // After all tries fail, callers get false and a zero vector, and get_calculated_Pt uses
        // the enemy's own position instead.
        result = Vector3.zero;
        return false;
    }
        

}
