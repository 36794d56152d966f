/*
 * Moves a NavMesh enemy through a patrol mode and an aggressive cycle of chase, shoot, retreat and
 * shoot, all driven from Update. Update raises the alert when the player's hit point comes within
 * ref_Alert_Range. Move_Towards_Target then feeds current_Target and speed into the NavMeshAgent,
 * or stops the agent when can_Move is false. In aggressive mode, the Invoke timers fake_Target and
 * chase_target_Again move the status from attacking to fake_chasing, then fake_attacking, then
 * chasing. Meanwhile stop_Update freezes the aggressive logic until start_Update clears it a
 * second later. Every destination is sampled around ref_gameObj_origin by get_validPOS.
 */
using UnityEngine;
using DigitalRuby.LightningBolt;
using TrailRenderer = UnityEngine.TrailRenderer;

public class Enemy_AI_Human2 : MonoBehaviour {

	/// <summary>
	/// Radius that NavMesh.SamplePosition searches around the jittered origin in get_validPOS.
	/// </summary>
	public float range_area;
	public float health;						
	public float anger_Threshold;				
	[HideInInspector]
	public float damgae_per_Bullet;				
	public float damgae_per_hit;				
	public float attacking_Dist;				
	public float basic_speed;					
	public float player_chase_speed;			
	public float fake_chase_speed;				
	private float speed;						
	private Animator ref_anim;					
	private CharacterController controller;		
	private Vector3 current_Target;				
	public enemyStatus ref_enemyStatus;			
	public enemyMode ref_enemyMode;				

	[HideInInspector]
	public Transform[] ref_Petroling_POS;
	[HideInInspector]
	public Transform[] ref_Hiding_POS;
	[HideInInspector]
	public Transform[] ref_Fake_Targets_POS;

	/// <summary>
	/// Seconds the enemy waits at each patrol point. Update counts stop_count down from this value.
	/// </summary>
	public float default_stop_count = 4f;					
	private float stop_count;								
	[HideInInspector]
	public bool can_Move = true;							

	private bool is_Alert;									

	private Vector3 ref_valid_POS;							
	private Vector3 s;										
	/// <summary>
	/// These cursors start at 1 because the get_*POS methods cycle from index 1 upward.
	/// </summary>
	private int pet_Index = 1;								
	private int hid_Index = 1;								
	private int fak_Index = 1;								

	private NavMeshAgent ref_agent;							
	/// <summary>
	/// Maximum number of sampling attempts made by get_validPOS and RandomPoint before they give
	/// up.
	/// </summary>
	public int hit_for_path = 20;							
	private NavMeshPath path;								
	/// <summary>
	/// Start overwrites this with ref_test's position. It is the centre used for every patrol and
	/// retreat point.
	/// </summary>
	public Vector3 ref_gameObj_origin;						
	public float ref_Alert_Range;							

	private bool is_Shooting;								
	public GameObject ref_muzzle;							

	private Vector3 next_pt;								
	private Vector3 current_pt;

	public GameObject ref_test;

	public enum enemyMode {
		none,
		happy,
		aggressive
	}

	public enum enemyStatus {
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

	/// <summary>
	/// Set while an Invoke timer owns the aggressive state. Only start_Update clears it.
	/// </summary>
	private bool stop_Update;
	private int counter_enemy;
	private bool have_Path;

	private void Start(){
		// The origin must be set before set_BasicParams and any later sampling, since every target
		// point is drawn around it.
		ref_gameObj_origin = ref_test.transform.position;
		set_BasicParams ();
	}

	/// <summary>
	/// Returns ref_valid_POS, which RandomPoint sets to the same point it writes to point. When
	/// RandomPoint fails, the origin is returned instead.
	/// </summary>
	private Vector3 get_calculated_Pt(GameObject ref_Center_PT,float range){
		Vector3 point;
		if (RandomPoint (ref_Center_PT.transform.position, range, out point)) {
			return ref_valid_POS;
		}

		return ref_gameObj_origin;
	}

	private void set_BasicParams(){
		ref_agent = this.GetComponent<NavMeshAgent> ();
		path = new NavMeshPath();
		ref_anim = this.GetComponent<Animator> ();

		speed = basic_speed;			
		// Health always restarts at 100, whatever value is set in the inspector.
		health = 100;					
		stop_count = default_stop_count;
		ref_anim = this.GetComponent<Animator> ();
		ref_anim.Play ("WalkCarryRifle1");
		ref_agent.autoRepath = true;
	}

	/// <summary>
	/// Steps through the array from index 1 and wraps back to 1, so element 0 is never returned.
	/// With three entries the sequence is 1, 2, 1, 2. The array needs at least two entries.
	/// </summary>
	private Transform get_FakePOS(){
		Transform hold = ref_Fake_Targets_POS [fak_Index];
		fak_Index++;
		if (fak_Index >= ref_Fake_Targets_POS.Length) {
			fak_Index = 1;
		}
		return hold;
	}
	private Transform get_PetrolingPOS(){
		Transform hold = ref_Petroling_POS [pet_Index];
		pet_Index ++;
		if (pet_Index >= ref_Petroling_POS.Length) {
			pet_Index = 1;
		}
		return hold;
	}

	private Transform get_HidingPOS(){
		Transform hold = ref_Hiding_POS [hid_Index];
		hid_Index ++;
		if (hid_Index >= ref_Hiding_POS.Length) {
			hid_Index = 1;
		}
		return hold;
	}

	/// <summary>
	/// Alerts only once. Status is left as it is, so on the next Update the aggressive branch turns
	/// petroling or idle into chasing. next_pt is chosen ahead of time as the first retreat point.
	/// </summary>
	public void alert_Enemy(){
		if (is_Alert) {
			return;
		}
		ref_enemyMode = enemyMode.aggressive;
		is_Alert = true;
		next_pt = get_validPOS (ref_gameObj_origin,range_area);
	}

	/// <summary>
	/// Called every 0.7 s by InvokeRepeating. It only switches the muzzle on; nothing here switches
	/// it off.
	/// </summary>
	private void show_Muzzle(){
		if (!is_Shooting) {
			return;
		}
		this.ref_muzzle.SetActive (true);
	}
	private void start_Update(){
		stop_Update = false;
	}

	/// <summary>
	/// Runs 3 s after an attack begins. It takes the prepared next_pt as the retreat target, picks
	/// a fresh next_pt for the following retreat, then unfreezes Update one second later.
	/// </summary>
	private void fake_Target(){
		Debug.Log ("I AM CALLING .......");
		is_Shooting = false;
		if (ref_enemyStatus.Equals (enemyStatus.attacking)) {
			current_pt = next_pt;
			set_Enemy_Target (current_pt);
			next_pt = get_validPOS (ref_gameObj_origin,range_area);
			ref_anim.Play ("RunCarryRifle");
			can_Move = true;
			ref_enemyStatus = enemyStatus.fake_chasing;
			speed = fake_chase_speed;
		}
		Invoke ("start_Update",1);
	}

	private void lock_Player(){
		this.transform.LookAt (Singleton<Game_Controller>.Instance.ref_Scene_Controller.get_Player_LookAT ().position);
	}

	 /// <summary>
	 /// Runs 4 s after a fake attack begins. It stops the muzzle timer, points the enemy back at
	 /// the player at chase speed, and unfreezes Update one second later.
	 /// </summary>
	 void chase_target_Again(){
		CancelInvoke ("show_Muzzle");
		is_Shooting = false;
		if(ref_enemyStatus.Equals(enemyStatus.fake_attacking)){
			can_Move = true;
			current_pt = next_pt;
			next_pt = get_validPOS (ref_gameObj_origin,range_area);
			ref_anim.Play ("RunCarryRifle");
			speed = player_chase_speed;
			ref_enemyStatus = enemyStatus.chasing;
			set_Enemy_Target (Singleton<Game_Controller>.Instance.ref_Scene_Controller.get_Player_hit_PT().position);
		}
		this.Invoke ("start_Update",1);
	}

	void Update(){
		Debug.Log ("WELDENIA THIS IS FISH?" + ref_gameObj_origin);


		if (Vector3.Distance (Singleton<Game_Controller>.Instance.ref_Scene_Controller.get_Player_hit_PT ().position, transform.position) < ref_Alert_Range) {
			alert_Enemy ();
		}

		// Runs even while stop_Update is set, so can_Move changes made by the timers still take
		// effect.
		Move_Towards_Target ();

		if (is_Shooting) {
			lock_Player ();
		}
		if (ref_enemyMode.Equals (enemyMode.happy)) {
			if (ref_enemyStatus.Equals (enemyStatus.idle)) {
				ref_enemyStatus = enemyStatus.petroling;
				ref_anim.Play ("WalkCarryRifle1");
				set_Enemy_Target (get_validPOS (ref_gameObj_origin,range_area));
			}
			// On reaching a patrol point within 1 unit, the enemy idles and counts down. With the
			// default of 4, it waits about 4 seconds, then walks to a new sampled point.
			if (Vector3.Distance (current_Target, transform.position) < 1 && ref_enemyStatus.Equals (enemyStatus.petroling)) {
				can_Move = false;
				stop_count -= Time.deltaTime;
				ref_anim.Play ("Idle1");
				if (stop_count <= 0) {
					stop_count = default_stop_count;
					can_Move = true;
					ref_enemyStatus = enemyStatus.petroling;
					ref_anim.Play ("WalkCarryRifle1");
					set_Enemy_Target (get_validPOS (ref_gameObj_origin,range_area));
				}

			}
		} else if (ref_enemyMode.Equals (enemyMode.aggressive)) {
			// stop_Update blocks the aggressive state machine while an Invoke timer owns the
			// state; death ends it.
			if (stop_Update || ref_enemyStatus.Equals (enemyStatus.death)) {
				return;
			}
			if (ref_enemyStatus.Equals (enemyStatus.petroling) || ref_enemyStatus.Equals (enemyStatus.idle)) {
				can_Move = true;
				speed = player_chase_speed;
				ref_anim.Play ("RunCarryRifle");
				ref_enemyStatus = enemyStatus.chasing;
				set_Enemy_Target (Singleton<Game_Controller>.Instance.ref_Scene_Controller.get_Player_hit_PT ().position);
				next_pt = get_validPOS (ref_gameObj_origin,range_area);
			}
			// current_Target is the player while chasing and the retreat point while fake_chasing.
			// Reaching either one within attacking_Dist starts the matching real or fake attack.
			if (Vector3.Distance (current_Target, transform.position) < attacking_Dist) {
				if (ref_enemyStatus.Equals (enemyStatus.chasing)) {
					stop_Update = true;
					can_Move = false;
					ref_enemyStatus = enemyStatus.attacking;
					if (Singleton<Game_Controller>.Instance.ref_soundController != null) {
						Singleton<Game_Controller>.Instance.ref_soundController.cage_HITSound ();
					}
					ref_anim.Play ("ShotRifle1");
					Debug.Log ("I am Firing");
					next_pt = get_validPOS (ref_gameObj_origin,range_area);
					// The muzzle shows every 0.7 s only while is_Shooting is true; this repeat runs
					// through the fake attack until chase_target_Again cancels it.
					InvokeRepeating ("show_Muzzle", 0.0f, 0.7f);
					Invoke ("fake_Target", 3);
				} else if(ref_enemyStatus.Equals(enemyStatus.fake_chasing)) {
					stop_Update = true;
					Debug.Log ("I am Fake Firing");
					can_Move = false;
					lock_Player ();
					ref_anim.Play ("ShotRifle1");
					ref_enemyStatus = enemyStatus.fake_attacking;
					Invoke ("chase_target_Again",4);
				}

				// Once set, Update turns the enemy to face the player every frame until a timer
				// clears it.
				is_Shooting = true;
			}
			// While chasing, the target follows the player's moving hit point every frame.
			if (ref_enemyStatus.Equals (enemyStatus.chasing)) {
				set_Enemy_Target (Singleton<Game_Controller>.Instance.ref_Scene_Controller.get_Player_hit_PT ().position);
			}
			Debug.DrawLine (this.transform.position,current_Target);
		}
	}

	private void set_Enemy_Target(Vector3 ref_target){
		current_Target = ref_target;
	}

	/// <summary>
	/// Every frame, either pushes speed and destination to the agent with acceleration 20, or sets
	/// speed to 0 with acceleration 40 so the agent halts quickly.
	/// </summary>
	private void Move_Towards_Target(){
		
		if (can_Move) {
			ref_agent.acceleration = 20;
			ref_agent.speed = speed;
			ref_agent.Resume();
			ref_agent.SetDestination (current_Target);
			return;
		}
		ref_agent.acceleration = 40;
		ref_agent.speed = 0;
		ref_agent.Stop();
		can_Move = false;
	}

	/// <summary>
	/// Hits are ignored after death. Example with anger_Threshold 60: from 100, a first hit of 25
	/// leaves 75, and a second hit of 25 leaves 50, which alerts the enemy. Reaching 0 kills it.
	/// </summary>
	public void ApplyDamage(int Damage)
	{
		if (ref_enemyStatus.Equals (enemyStatus.death)) {
			return;
		}
		print ("weldenia damage is "+Damage);
		health -= Damage;

		if (health < anger_Threshold && !is_Alert) {
			alert_Enemy ();
		}

		if (health <= 0) {
			emeyDied ();
		}
	}		

	/// <summary>
	/// The death guard ensures the scene controller is told only once. The object is destroyed 5 s
	/// later, so the death animation can play.
	/// </summary>
	private void emeyDied(){
		if (ref_enemyStatus.Equals (enemyStatus.death)) {
			return;
		}
		is_Shooting = false;
		can_Move = false;
		ref_enemyStatus = enemyStatus.death;
		ref_anim.Play ("death");
		Singleton<Game_Controller>.Instance.ref_Scene_Controller.enemie_Died ();
		counter_enemy++;
		Destroy (this.gameObject,5f);
	}

	/// <summary>
	/// Clears have_Path, then draws a point near ref_origin each try, up to hit_for_path tries, until
	/// the sampled point has a complete path, and returns that point as ref_valid_POS, or ref_origin
	/// when none has.
	/// </summary>
	private Vector3 get_validPOS(Vector3 ref_origin, float range){
		if (have_Path) {
			have_Path = false;
		}
		for (int i = 0; i < hit_for_path && !have_Path; i++) {
			// The jitter is at most 1 unit around the origin. range only widens how far
			// SamplePosition looks for the nearest NavMesh point.
			Vector3 randomPoint = ref_origin + Random.insideUnitSphere * 1f;
			NavMeshHit hit;
			if (NavMesh.SamplePosition (randomPoint, out hit, range, NavMesh.AllAreas)) {
				if (ref_agent.CalculatePath (hit.position, path)) {
					switch (path.status) {
					case NavMeshPathStatus.PathComplete:
						{
							ref_valid_POS = hit.position;
							have_Path = true;
							Debug.Log ("Weldenia Selected path is " + ref_agent.CalculatePath (ref_valid_POS, ref_agent.path));
						}
						break;
					case NavMeshPathStatus.PathInvalid:
						{
							Debug.Log ("Invalid");

						}
						break;
					case NavMeshPathStatus.PathPartial:
						{
							Debug.Log ("Partial");
						}
						break;
					}
				}
			}
		}

		return have_Path ? ref_valid_POS : ref_origin;
	}

	/// <summary>
	/// Unlike get_validPOS, this method scatters tries across the whole range and snaps each one
	/// within 2 units. Each partial or invalid path resets ref_valid_POS to the origin. After
	/// hit_for_path failures it returns false with Vector3.zero.
	/// </summary>
	bool RandomPoint(Vector3 center, float range, out Vector3 result){

		for (int i = 0; i < hit_for_path ; i++) {
			Vector3 randomPoint = center + Random.insideUnitSphere * range;
			NavMeshHit hit;
			if (NavMesh.SamplePosition (randomPoint, out hit,2f, NavMesh.AllAreas)) {
				Debug.Log ("iteration are" + hit_for_path);

				result = hit.position;
				ref_valid_POS = result;
				if (ref_agent.CalculatePath (ref_valid_POS, path)) {
					switch (path.status) {
					case NavMeshPathStatus.PathComplete:
						{
							result = hit.position;
							ref_valid_POS = result;
							Debug.Log ("Weldenia Selected path is " + ref_agent.CalculatePath (ref_valid_POS, ref_agent.path));
							return true;
						}
					case NavMeshPathStatus.PathInvalid:
						{
							ref_valid_POS = ref_gameObj_origin;
							Debug.Log ("Invalid");

						}
						break;
					case NavMeshPathStatus.PathPartial:
						{
							ref_valid_POS = ref_gameObj_origin;
							Debug.Log ("Partial");
						}
						break;
					}
				}
			}
		}
		result = Vector3.zero;
		return false;
	}
}
