/*
 * Drives a human enemy soldier as a per-frame state machine. Update checks the player's distance
 * to raise an alert, then steers a NavMeshAgent toward current_Target while enemyMode and
 * enemyStatus pick the next target and animation. In happy mode it patrols random reachable points
 * around its spawn position and pauses at each one. Once aggressive it cycles through chasing,
 * attacking, fake_chasing and fake_attacking, with timed steps run through Invoke and
 * InvokeRepeating by method name, so renaming those methods breaks the timers. ApplyDamage can
 * alert or kill it, and death halts the agent and destroys the object.
 */
using UnityEngine;

public class Enemy_AI_Human : MonoBehaviour
{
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

    public GameObject eye_sight_ray_point;

    public float enemy_alert_Dist;

    public float player_damage_Dist;

    public float petroling_area;

    public float firing_dist;

    public float anger_Threshold;

    public float health;

    [HideInInspector]
    public float damgae_per_Bullet;

    public float damgae_per_hit;

    public float basic_speed;

    public float player_chase_speed;

    public float fake_chase_speed;

    /// <summary>
    /// Speed handed to the agent each frame by Move_Towards_Target, switched between basic_speed,
    /// player_chase_speed and fake_chase_speed on state changes.
    /// </summary>
    private float speed;

    private Animator ref_anim;

    private static readonly int WalkCarryRifle1 = Animator.StringToHash("WalkCarryRifle1");

    private static readonly int RunCarryRifle = Animator.StringToHash("RunCarryRifle");

    private static readonly int ShotRifle1 = Animator.StringToHash("ShotRifle1");

    private static readonly int CrouchShot_0 = Animator.StringToHash("CrouchShot 0");

    private static readonly int ReloadAssaultRifle = Animator.StringToHash("ReloadAssaultRifle");

    private static readonly int Idle1 = Animator.StringToHash("Idle1");

    private static readonly int Death1 = Animator.StringToHash("Death1");

    private static readonly int Death2 = Animator.StringToHash("Death2");

    private CharacterController controller;

    /// <summary>
    /// Destination sent to the agent every frame, and also the point that the arrival and
    /// firing_dist checks in Update measure against.
    /// </summary>
    private Vector3 current_Target;

    public enemyStatus ref_enemyStatus;

    public enemyMode ref_enemyMode;

    [HideInInspector]
    public Transform[] ref_Petroling_POS;

    [HideInInspector]
    public Transform[] ref_Hiding_POS;

    [HideInInspector]
    public Transform[] ref_Fake_Targets_POS;

    [HideInInspector]
    public bool can_Move = true;

    /// <summary>
    /// Seconds left in the current patrol pause, counted down in Update and reset to
    /// default_stop_count.
    /// </summary>
    private float stop_count;

    public float default_stop_count = 4f;

    /// <summary>
    /// Latches once alert_Enemy has run, so the mode switch and alert voice happen at most once.
    /// </summary>
    private bool is_Alert;

    /// <summary>
    /// Last point get_validPOS found with a complete path, returned again while have_Path stays
    /// true.
    /// </summary>
    private Vector3 ref_valid_POS;

    private Vector3 s;

    private NavMeshAgent ref_agent;

    private NavMeshPath path;

    public Vector3 ref_gameObj_origin;

    private bool is_Shooting;

    private bool can_damage;

    public GameObject ref_muzzle;

    private Vector3 next_pt;

    private Vector3 current_pt;

    private int pet_Index = 1;

    private int hid_Index = 1;

    private int fak_Index = 1;

    public AudioClip[] ref_audios;

    public GameObject ref_blood;

    private bool focus_companion_solider = true;

    private AI AIComponent;

    /// <summary>
    /// Set on entering attacking or fake_attacking. While true, Update skips every aggressive
    /// transition until start_Update clears it after the timed step.
    /// </summary>
    private bool stop_Update;

    private Vector3 ray_direction;

    /// <summary>
    /// Cache flag shared with get_validPOS: callers clear it to force a new random sample instead
    /// of reusing ref_valid_POS.
    /// </summary>
    private bool have_Path;

    private void Start()
    {
        AIComponent = transform.GetComponent<AI>();
        ref_gameObj_origin = gameObject.transform.position;
        next_pt = new Vector3(1f, 1f, 1f);
        set_BasicParams();
    }

    private void set_BasicParams()
    {
        ref_agent = GetComponent<NavMeshAgent>();
        path = new NavMeshPath();
        ref_anim = GetComponent<Animator>();
        speed = basic_speed;
        // Health always starts at 100 here, replacing any value set on the component.
        health = 100f;
        stop_count = default_stop_count;
        ref_anim = GetComponent<Animator>();
        ref_anim.Play(WalkCarryRifle1);
        ref_agent.autoRepath = true;
    }

    /// <summary>
    /// Switches to aggressive mode once, so Update's aggressive branch starts a chase on a later
    /// frame if status is petroling or idle. Clearing have_Path forces get_validPOS to sample a
    /// fresh point near the spawn position.
    /// </summary>
    public void alert_Enemy()
    {
        if (!is_Alert)
        {
            ref_enemyMode = enemyMode.aggressive;
            is_Alert = true;
            if (Singleton<Game_Controller>.Instance.ref_soundController != null)
            {
                Singleton<Game_Controller>.Instance.ref_soundController.play_alert_Voices();
            }

            if (have_Path)
            {
                have_Path = false;
            }

            next_pt = get_validPOS(ref_gameObj_origin, petroling_area);
        }
    }

    /// <summary>
    /// Runs every 0.7 s from the attacking transition via InvokeRepeating, but fires only while
    /// is_Shooting, so reloading and fake_Target pause it without cancelling it. Each shot plays
    /// audio, shows the muzzle object and damages either the player or the companion soldier, which
    /// also decides what lock_Player faces.
    /// </summary>
    private void show_Muzzle()
    {
        if (ref_enemyStatus.Equals(enemyStatus.death))
        {
            return;
        }

        // rand_hit is 0–9, so each muzzle tick takes the player branch about half the time, and
        // only if the player is within player_damage_Dist.
        int rand_hit = Random.Range(0, 10);
        if (is_Shooting)
        {
            GetComponent<AudioSource>().PlayOneShot(ref_audios[0]);
            ref_muzzle.SetActive(true);
            if (can_damage && rand_hit % 2 == 0)
            {
                focus_companion_solider = false;
                // Player damage scales with level: 6 for levels up to 4, 8 for 5 to 11, and 9 from
                // 12 on.
                if (Singleton<Game_Controller>.Instance.selected_Level > 4 && Singleton<Game_Controller>.Instance.selected_Level < 12)
                {
                    Singleton<Game_Controls>.Instance.ref_UI_Controller.ref_FPSPlayer_component.ApplyDamage(8f);
                }
                else if (Singleton<Game_Controller>.Instance.selected_Level >= 12)
                {
                    Singleton<Game_Controls>.Instance.ref_UI_Controller.ref_FPSPlayer_component.ApplyDamage(9f);
                }
                else
                {
                    Singleton<Game_Controls>.Instance.ref_UI_Controller.ref_FPSPlayer_component.ApplyDamage(6f);
                }
            }
            else
            {
                // Any shot that misses the player, through range or an odd roll, hits the
                // companion for 5 if it has a CharacterDamage component.
                focus_companion_solider = true;
                if (Singleton<Game_Controller>.Instance.ref_Scene_Controller.ref_companion_Soldier != null && Singleton<Game_Controller>.Instance.ref_Scene_Controller.ref_companion_Soldier.GetComponent<CharacterDamage>() != null)
                {
                    Singleton<Game_Controller>.Instance.ref_Scene_Controller.ref_companion_Soldier.GetComponent<CharacterDamage>().ApplyDamage(5f, Vector3.zero, transform.position, transform);
                }
            }
        }
    }

    /// <summary>
    /// Scheduled 1 s after fake_Target and chase_target_Again, so clearing stop_Update lets Update
    /// resume aggressive transitions from the new status.
    /// </summary>
    private void start_Update()
    {
        stop_forcefully();
        stop_Update = false;
    }

    /// <summary>
    /// Called 2–4 s after the attacking transition. It stops shooting and runs at fake_chase_speed
    /// to next_pt, which was sampled near where the enemy stood when it began attacking. Reaching
    /// firing_dist of that point turns this into fake_attacking in Update. If status is no longer
    /// attacking, only the start_Update timer is set.
    /// </summary>
    private void fake_Target()
    {
        stop_forcefully();
        Debug.Log("I AM CALLING .......");
        is_Shooting = false;
        if (ref_enemyStatus.Equals(enemyStatus.attacking))
        {
            current_pt = next_pt;
            set_Enemy_Target(current_pt);
            next_pt = get_validPOS(ref_gameObj_origin, petroling_area);
            ref_anim.Play(RunCarryRifle);
            can_Move = true;
            ref_enemyStatus = enemyStatus.fake_chasing;
            speed = fake_chase_speed;
        }

        Invoke("start_Update", 1f);
    }

    /// <summary>
    /// Refreshed every frame so show_Muzzle damages the player only within player_damage_Dist.
    /// </summary>
    private void player_in_range()
    {
        if (Vector3.Distance(Singleton<Game_Controller>.Instance.ref_Scene_Controller.ref_FPSPlayer.transform.position, transform.position) < player_damage_Dist)
        {
            can_damage = true;
        }
        else
        {
            can_damage = false;
        }
    }

    /// <summary>
    /// Turns the whole transform toward whichever target the last shot chose. Update calls it every
    /// frame while is_Shooting.
    /// </summary>
    private void lock_Player()
    {
        if (!focus_companion_solider)
        {
            transform.LookAt(Singleton<Game_Controller>.Instance.ref_Scene_Controller.get_Player_LookAT().position);
        }
        else
        {
            transform.LookAt(Singleton<Game_Controller>.Instance.ref_Scene_Controller.get_fakeSoldier_LookAT().position);
        }
    }

    /// <summary>
    /// Called 6 or 7 s after fake_attacking begins, because the int overload of Random.Range
    /// excludes 8. It cancels the repeating muzzle timer and resumes a chase toward the player. The
    /// next attacking transition restarts the timer.
    /// </summary>
    private void chase_target_Again()
    {
        stop_forcefully();
        CancelInvoke("show_Muzzle");
        is_Shooting = false;
        if (ref_enemyStatus.Equals(enemyStatus.fake_attacking))
        {
            can_Move = true;
            current_pt = next_pt;
            next_pt = get_validPOS(ref_gameObj_origin, petroling_area);
            ref_anim.Play(RunCarryRifle);
            speed = player_chase_speed;
            ref_enemyStatus = enemyStatus.chasing;
            set_Enemy_Target(Singleton<Game_Controller>.Instance.ref_Scene_Controller.get_Player_hit_PT().position);
        }

        Invoke("start_Update", 1f);
    }

    private void FixedUpdate()
    {
    }

    /// <summary>
    /// Order matters: alert check first, then moving toward the current target, then facing, then
    /// state transitions. A target chosen this frame therefore reaches the agent on the next frame.
    /// </summary>
    private void Update()
    {
        if (Vector3.Distance(Singleton<Game_Controller>.Instance.ref_Scene_Controller.get_Player_hit_PT().position, transform.position) < enemy_alert_Dist)
        {
            alert_Enemy();
        }

        player_in_range();
        Move_Towards_Target();
        if (is_Shooting)
        {
            lock_Player();
        }

        if (ref_enemyMode.Equals(enemyMode.happy))
        {
            if (ref_enemyStatus.Equals(enemyStatus.idle))
            {
                ref_enemyStatus = enemyStatus.petroling;
                ref_anim.Play(WalkCarryRifle1);
                set_Enemy_Target(get_validPOS(ref_gameObj_origin, petroling_area));
            }

            // Arriving within 1 unit starts a pause. With default_stop_count at 4, the enemy idles
            // for about 4 s of frame time before heading to a new random point.
            if (Vector3.Distance(current_Target, transform.position) < 1f && ref_enemyStatus.Equals(enemyStatus.petroling))
            {
                can_Move = false;
                stop_count -= Time.deltaTime;
                ref_anim.Play(Idle1);
                if (stop_count <= 0f)
                {
                    stop_count = default_stop_count;
                    can_Move = true;
                    ref_enemyStatus = enemyStatus.petroling;
                    ref_anim.Play(WalkCarryRifle1);
                    // Clearing the cache makes get_validPOS sample a new point instead of
                    // returning the one just reached.
                    if (have_Path)
                    {
                        have_Path = false;
                    }

                    set_Enemy_Target(get_validPOS(ref_gameObj_origin, petroling_area));
                }
            }
        }
        else if (ref_enemyMode.Equals(enemyMode.aggressive) && !stop_Update)
        {
            // Entry into the chase from a calm state. next_pt is resampled around the player's hit
            // point.
            if (ref_enemyStatus.Equals(enemyStatus.petroling) || ref_enemyStatus.Equals(enemyStatus.idle))
            {
                can_Move = true;
                speed = player_chase_speed;
                ref_anim.Play(RunCarryRifle);
                ref_enemyStatus = enemyStatus.chasing;
                set_Enemy_Target(Singleton<Game_Controller>.Instance.ref_Scene_Controller.get_Player_hit_PT().position);
                if (have_Path)
                {
                    have_Path = false;
                }

                next_pt = get_validPOS(Singleton<Game_Controller>.Instance.ref_Scene_Controller.get_Player_hit_PT().position, petroling_area);
            }

            // current_Target is the player point while chasing and next_pt while fake_chasing, so
            // firing_dist is measured to whichever one applies.
            if (Vector3.Distance(current_Target, transform.position) < firing_dist)
            {
                if (ref_enemyStatus.Equals(enemyStatus.chasing))
                {
                    stop_Update = true;
                    can_Move = false;
                    ref_enemyStatus = enemyStatus.attacking;
                    if (Singleton<Game_Controller>.Instance.ref_soundController != null)
                    {
                        Singleton<Game_Controller>.Instance.ref_soundController.cage_HITSound();
                    }

                    ref_anim.Play(ShotRifle1);
                    if (have_Path)
                    {
                        have_Path = false;
                    }

                    next_pt = get_validPOS(transform.position, petroling_area);
                    is_Shooting = true;
                    // Shots begin at once and repeat every 0.7 s, and fake_Target breaks off after
                    // a random 2–4 s.
                    InvokeRepeating("show_Muzzle", 0f, 0.7f);
                    Invoke("fake_Target", Random.Range(2f, 4f));
                }
                else if (ref_enemyStatus.Equals(enemyStatus.fake_chasing))
                {
                    stop_Update = true;
                    Debug.Log("I am Fake Firing");
                    can_Move = false;
                    lock_Player();
                    ref_anim.Play(CrouchShot_0);
                    is_Shooting = true;
                    ref_enemyStatus = enemyStatus.fake_attacking;
                    Invoke("call_Reloading", 2f);
                    // The reload at 2 s resumes fire 1.5 s later, and the chase restarts after 6
                    // or 7 s.
                    Invoke("chase_target_Again", Random.Range(6, 8));
                }
            }

            // Keeps the chase target on the player as the player moves.
            if (ref_enemyStatus.Equals(enemyStatus.chasing))
            {
                set_Enemy_Target(Singleton<Game_Controller>.Instance.ref_Scene_Controller.get_Player_hit_PT().position);
            }
        }
    }

    private void set_Enemy_Target(Vector3 ref_target)
    {
        current_Target = ref_target;
    }

    /// <summary>
    /// Pauses fire for the reload sound and animation, then schedules fire_again 1.5 s later. It
    /// does nothing once the enemy is dead.
    /// </summary>
    private void call_Reloading()
    {
        if (ref_enemyStatus.Equals(enemyStatus.death))
        {
            return;
        }

        is_Shooting = false;
        GetComponent<AudioSource>().PlayOneShot(ref_audios[1]);
        ref_anim.Play(ReloadAssaultRifle);
        Invoke("fire_again", 1.5f);
    }

    /// <summary>
    /// Re-enables show_Muzzle shots after the reload unless the enemy died in the meantime.
    /// </summary>
    private void fire_again()
    {
        if (!ref_enemyStatus.Equals(enemyStatus.death))
        {
            is_Shooting = true;
            ref_anim.Play(ShotRifle1);
        }
    }

    /// <summary>
    /// Acts only in the death status: it zeroes the agent speed, stops the agent and clears
    /// can_Move, so later Move_Towards_Target calls keep it stopped.
    /// </summary>
    private void stop_forcefully()
    {
        if (ref_enemyStatus.Equals(enemyStatus.death))
        {
            if (ref_agent != null)
            {
                ref_agent.acceleration = 40f;
                ref_agent.speed = 0f;
                ref_agent.Stop();
                can_Move = false;
            }

            return;
        }
    }

    /// <summary>
    /// Reapplies agent settings every frame. When can_Move is true it resumes and steers to
    /// current_Target at speed with acceleration 20. Otherwise it stops with speed 0 and
    /// acceleration 40.
    /// </summary>
    private void Move_Towards_Target()
    {
        stop_forcefully();
        if (can_Move)
        {
            if (ref_agent != null)
            {
                ref_agent.acceleration = 20f;
                ref_agent.speed = speed;
                ref_agent.Resume();
                ref_agent.SetDestination(current_Target);
            }
        }
        else if (ref_agent != null)
        {
            ref_agent.acceleration = 40f;
            ref_agent.speed = 0f;
            ref_agent.Stop();
            can_Move = false;
        }
    }

    public void generate_blood(Transform ref_hitPT)
    {
    }

    /// <summary>
    /// Subtracts Damage from health. Dropping below anger_Threshold alerts a calm enemy, and
    /// reaching zero or less triggers death. Example: with anger_Threshold 60, two 25-point hits
    /// leave 75 then 50, so the second hit alerts it.
    /// </summary>
    public void ApplyDamage(float Damage)
    {
        print("robin damage is " + Damage);
        health -= Damage;
        if (health < anger_Threshold && !is_Alert)
        {
            alert_Enemy();
        }

        if (health <= 0f)
        {
            emeyDied();
        }
    }

    /// <summary>
    /// Guarded by the death status, so repeated lethal hits run it only once. It unregisters from
    /// the AI component's registry, stops that component's coroutines, reports the death to the
    /// scene controller, picks Death1 or Death2 at even odds, and destroys the object after 3 s.
    /// </summary>
    private void emeyDied()
    {
        if (!ref_enemyStatus.Equals(enemyStatus.death))
        {
            AIComponent.NPCRegistryComponent.UnregisterNPC(AIComponent);
            AIComponent.StopAllCoroutines();
            stop_forcefully();
            is_Shooting = false;
            can_Move = false;
            if (Singleton<Game_Controller>.Instance.ref_soundController != null)
            {
                Singleton<Game_Controller>.Instance.ref_soundController.playDeathVoice();
            }

            Singleton<Game_Controller>.Instance.ref_Scene_Controller.enemie_Died();
            int rand_death = Random.Range(0, 10);
            if (rand_death % 2 == 0)
            {
                ref_anim.Play(Death1);
            }
            else
            {
                ref_anim.Play(Death2);
            }

            gameObject.tag = "Untagged";
            // Setting death makes show_Muzzle, call_Reloading and fire_again do nothing, and lets
            // stop_forcefully halt the agent on later frames.
            ref_enemyStatus = enemyStatus.death;
            Object.Destroy(gameObject, 3f);
        }
    }

    /// <summary>
    /// Returns the cached ref_valid_POS while have_Path is true. Callers clear have_Path first to
    /// get a fresh point. Otherwise it tries up to 20 random samples within range of ref_origin
    /// until one has a complete path, and returns ref_origin when none has. Partial and invalid
    /// paths are rejected.
    /// </summary>
    private Vector3 get_validPOS(Vector3 ref_origin, float range)
    {
        for (int i = 0; i < 20 && !have_Path; i++)
        {
            NavMeshHit hit;
            // Example: range 10 samples anywhere in a sphere of radius 10 around ref_origin.
            // SamplePosition then snaps the sample to the NavMesh within 1 unit, or the sample is
            // discarded.
            Vector3 randomPoint = range * Random.insideUnitSphere + ref_origin;
            if (NavMesh.SamplePosition(randomPoint, out hit, 1f, NavMesh.AllAreas) && ref_agent.CalculatePath(hit.position, path))
            {
                switch (path.status)
                {
                    case NavMeshPathStatus.PathComplete:
                        ref_valid_POS = hit.position;
                        have_Path = true;
                        break;
                    case NavMeshPathStatus.PathPartial:
                        Debug.Log("Partial");
                        break;
                    case NavMeshPathStatus.PathInvalid:
                        Debug.Log("Invalid");
                        break;
                }
            }
        }

        // A failed search leaves have_Path false, so the next call samples again.
        return have_Path ? ref_valid_POS : ref_origin;
    }
}
