using UnityEngine;
using System.Collections;

/// <summary>
/// Enemy that idles and patrols fixed waypoints, then attacks by one of the mode-specific routines
/// when the player comes within enemySight.
/// </summary>
public class Enemy_Behaviour : MonoBehaviour {
	private bool  is_player_active;
	public Transform[] ref_petrolingPOS;
	public GameObject ref_enemy_Child;						//Child bone Reference ques

	private int idle_no;									//Selected Idle anim index
	private float idle_time;								//Current idle timer
	private float idle_time_value;							//Default Idle time Value

	private float fire_time;								//Current Firing Time

	private float fire_timeValue;							//Default Firing Time Value

	private float petrolingSpeed;							//Walking Speed Used for Petroling
	private float chasingSpeed;								//Running Speed Used for chaseing Player
	private float hidingSpeed;								//Crouch Speed Used for Petroling

	private float enemySight;								//Distance Of Players Alert Trigger

	private Animator ref_anim;								//Parenet Senemy Animator	
	private NavMeshAgent ref_nav;							//Paren Enemy NAVMESH

	private GameObject ref_player_pos;						//Player TransFrom target

	private int dest_POS;									//Selected Petroling Index

	private bool isCombatStart;								//Only Call Once

	public EnemyMode enemy_mode;							//Story enemyMode if you need more place it here with des

	public enum EnemyMode{									//EnemyMode list
		none,			//	if not in scene
		defensive,		//	Doing Noting
		calmed,			//	use on Petroling
		attackedType1,	//	attact with walk shoot
		attackedType2,	//	attact with crouch shoot
		attackedType3,	//	attact with run shoot
		attackedType4,	//	attact with item picking
		s				//	Demo

	}

	public EnemyStatus enemy_status;						//State Of enemyMode Do Not Delete it shoulf by public to help you locate state
	public enum EnemyStatus{								//EnemyStatus list
		none,				//	default
		idle,				//	if enemy is sleeping at random
		walk,				//	Walking
		walkShoot,			//walking and shot
		walkAim,			//waliking and lock on to player is death,
		crouchShoot,		//Crouching And Aiming
		reload,				//Reoad his gun
		death,				//When Enemy is DEAD
		run,				//When Enemy Chases a player
		runShoot			//RUnning and Aiming (if you need it )

	}

	private bool canCall = true;							//MyMethod to only call once in update


	private void Awake(){
		set_default_Values ();
		set_Component_refrences ();
		set_default_Anim ();
	}

	private void Start(){
		
		Go_4_Petrolling ();
	}


	private void Update(){
		if (enemy_status.Equals (EnemyStatus.death)) {
			return;
		}
		// Modes 1, 2 and defensive are excluded, so the random mode is picked again every frame
		// only for other modes.
		if (alert_Enemy() && !enemy_mode.Equals(EnemyMode.attackedType1) && !enemy_mode.Equals(EnemyMode.attackedType2) && !enemy_mode.Equals(EnemyMode.defensive)) {
			setEnemy_Mode ();
		}

		if (enemy_mode.Equals (EnemyMode.calmed)) {
			// Idle timing runs only while the agent is between 0.1 and 1 unit from its
			// destination.
			if (ref_nav.remainingDistance > 0.1f && ref_nav.remainingDistance < 1f) {
				if (idle_time >= idle_time_value) {
					set_default_Anim ();
				} 
				idle_time -= Time.deltaTime;
				if (idle_time <= 0.1f) {
					Go_4_Petrolling ();
				}
			}
		}

		if (enemy_mode.Equals (EnemyMode.attackedType1) || enemy_mode.Equals (EnemyMode.attackedType2)) {
			// Between 5 and 7 units the enemy neither moves nor starts combat, which stops the
			// state flipping at one threshold.
			if (playerDistance () > 7) {
				Go_4_Player ();
			} else if (playerDistance () <=5) {
				if (!isCombatStart) {
					StartCoroutine (startCombat ());
				}
				stop_Navemesh ();
			}
		} 

		if (enemy_mode.Equals (EnemyMode.attackedType3) || enemy_mode.Equals (EnemyMode.attackedType4)) {
			this.LookAtPlayer ();
			if (playerDistance () > 7) {
				Go_4_chaseing_Player ();
			} else if (playerDistance () <= 5) {
				if (!isCombatStart) {
					StartCoroutine (startCombat ());
				}
			}
		}


	}

	/// <summary>
	/// isCombatStart is set first so Update starts this coroutine only once until a chase clears
	/// it.
	/// </summary>
	private IEnumerator startCombat(){
		isCombatStart = true;
		stop_Navemesh ();
				yield return new WaitForSeconds(0);

		if (enemy_mode.Equals (EnemyMode.attackedType1)) {
			Go_4_AttackType1 ();
		} else if (enemy_mode.Equals (EnemyMode.attackedType2)) {
			Go_4_AttackType2 ();
		} else if (enemy_mode.Equals (EnemyMode.attackedType3)) {
			Go_4_AttackType3 ();
		} else if (enemy_mode.Equals (EnemyMode.attackedType4)) {
			Go_4_AttackType4 ();
		}
	}
	private void FixedUpdate(){
	}

	private Vector3 get_petrolingDest(){
		Debug.Log ("WELDENIA");
		// Waypoints here start at index 0 and wrap to 0, unlike Enemy_AI_Human2.
		Vector3 hold = ref_petrolingPOS [dest_POS].position;
		dest_POS++;
		if (dest_POS >= ref_petrolingPOS.Length) {
			dest_POS = 0;
		}
		return hold;
	}

	private void set_Component_refrences(){
		ref_anim = this.GetComponent<Animator> ();
		ref_nav = this.GetComponent<NavMeshAgent> ();
		// Relies on an object named FPS_Player_Pivot; playerDistance dereferences it without a
		// null check.
		ref_player_pos = GameObject.Find ("FPS_Player_Pivot");
		if (ref_player_pos != null) {
			is_player_active = true;
		}
	}

	/// <summary>
	/// Default value initilzer
	/// </summary>
	private void set_default_Values(){
		// The integer overload excludes the maximum, so idle time is 5 or 6 s and fire time 2 or 3
		// s.
		idle_time_value = Random.Range(5,7);			//Time for idling at point
		fire_timeValue = Random.Range (2, 4);			//if you want to enmey to stop for firing again
		fire_timeValue += Time.fixedDeltaTime;

		fire_time = 0;									// Timer for firing
		petrolingSpeed = 3.5f;							// Walk speed
		chasingSpeed = 4f;								// Run spedd
		enemySight = 15;								// Chash player if his distance is 15 
	}

	///  Restart the enemy to its positon for default
	private void set_default_Anim(){
		// Range(0,2) yields 0 or 1, choosing Idle1 or Idle2 evenly.
		idle_no = Random.Range (0,2);					// Random Idle Anim play

		if (idle_no == 0) {
			ref_anim.SetTrigger ("Idle1");				
		} else {
			ref_anim.SetTrigger ("Idle2");				
		}
		stop_Navemesh ();								// Stop Enemy
		enemy_mode = EnemyMode.calmed;					// Set Enemy as Calm
		enemy_status = EnemyStatus.idle;				// Set enemy to 	Idle
	}

	private void Go_4_Petrolling(){
		idle_time = idle_time_value;					// Start Timer 
		ref_nav.SetDestination (get_petrolingDest());	// Select Destination
		start_Navemesh (petrolingSpeed);				// Going to Destination with speed
		ref_anim.SetTrigger ("canWalk");				// Play Walk Anim
		enemy_status = EnemyStatus.walk;				// Set Enemy as Walk

	}

	/// <summary>
	/// Cover reuses the patrol waypoint list as the run destination.
	/// </summary>
	private void Go_4_Cover(){
		canCall = false;
		isCombatStart = true;
		print ("NOOFCA");
		ref_nav.SetDestination (get_petrolingDest());	// Select Destination
		start_Navemesh (chasingSpeed);				// Going to Destination with speed
		ref_anim.SetTrigger ("canRun");				// Play Run Anim
		enemy_status = EnemyStatus.run;				// Set Enemy as Run

	}

	///Go Towards player
	private void Go_4_Player(){
		if (isCombatStart) {
			isCombatStart = false;
		}
		Debug.Log ("I AM THE BUG");
		this.LookAtPlayer();
		enemy_status = EnemyStatus.walkAim;
		if (enemy_status.Equals (EnemyStatus.walkAim)) {
			ref_nav.SetDestination (ref_player_pos.transform.position);
			start_Navemesh (chasingSpeed);
			if (canCall) {
				ref_anim.SetTrigger ("canWalk_Aim");
			}
			canCall = false;
		}
	}

	///Go Towards player
	private void Go_4_chaseing_Player(){
		if (isCombatStart) {
			isCombatStart = false;
		}
		Debug.Log ("I AM THE BUG");
		enemy_status = EnemyStatus.run;
		if (enemy_status.Equals (EnemyStatus.run)) {
			ref_nav.SetDestination (ref_player_pos.transform.position);
			start_Navemesh (chasingSpeed);
			if (canCall) {
				ref_anim.SetTrigger ("canRun");
			}
			canCall = false;
		}
	}




	/// <summary>
	/// Shot & stop 
	/// </summary>
	private void Go_4_AttackType2(){
		canCall = true;
		ref_anim.SetTrigger ("canFire_Crouch");

		if (enemy_status.Equals (EnemyStatus.walkAim) || enemy_status.Equals (EnemyStatus.reload) || enemy_status.Equals (EnemyStatus.walkShoot)) {
			enemy_status = EnemyStatus.walkShoot;
		}
	}

	private void Go_4_AttackType3(){
		canCall = true;
		ref_anim.SetTrigger ("canFire_Crouch");
		enemy_status = EnemyStatus.runShoot;
		if (!enemy_status.Equals (EnemyStatus.walkAim) && !enemy_status.Equals (EnemyStatus.reload) && enemy_status.Equals (EnemyStatus.walkShoot)) {
		}
	}
	private void Go_4_AttackType4(){
		canCall = true;
		ref_anim.SetTrigger ("canFire_Stand");
		enemy_status = EnemyStatus.runShoot;
		Invoke ("Go_4_Cover" ,2);

	}

	/// <summary>
	/// Shot and Go forward
	/// </summary>
	private void Go_4_AttackType1(){
		canCall = true;
		Debug.Log ("KIDR ");
		ref_anim.SetTrigger ("canFire_Stand");

		if (enemy_status.Equals (EnemyStatus.walkAim) || enemy_status.Equals (EnemyStatus.reload) || enemy_status.Equals (EnemyStatus.walkShoot)) {
			enemy_status = EnemyStatus.walkShoot;
			Debug.Log ("IDER KIDR ");
		}

	}

	/// <summary>
	/// Play Reload Anim
	/// </summary>
	private void Go_4_Reloading(){
		this.LookAtPlayer();
		ref_anim.SetTrigger ("canReload");
		enemy_status = EnemyStatus.reload;
		if (!enemy_status.Equals (EnemyStatus.reload)) {
		}

	}

	private void fireAgain(){
		fire_time = Time.time;
	}

	private void LookAtPlayer(){
		ref_enemy_Child.transform.LookAt(ref_player_pos.transform.position);
	}

	/// <summary>
	/// Stop Enemey
	/// </summary>
	private void stop_Navemesh(){
		ref_nav.acceleration = 100;
		ref_nav.speed = 0;
		ref_nav.Stop ();
	}

	/// <summary>
	/// Move enemy with the desired speed
	/// </summary>
	/// <param name="desire_speed">Desire_speed.</param>
	private void start_Navemesh(float desire_speed){
		ref_nav.acceleration = 8;
		ref_nav.speed = desire_speed;
		ref_nav.Resume ();
	}

	private bool alert_Enemy(){
		if (playerDistance () < enemySight) {
			return true;
		}
		return false;
	}

	private void setEnemy_Mode(){
		// Every branch sets attackedType4, so the roll does not change the outcome.
		var random = Random.Range (0,4);
		if(random == 1){
			enemy_mode = EnemyMode.attackedType4;
		}else if (random == 0){
			enemy_mode = EnemyMode.attackedType4;
		}else if (random == 2){
			enemy_mode = EnemyMode.attackedType4;
		}else if (random == 3){
			enemy_mode = EnemyMode.attackedType4;
		}
	}

	private float playerDistance(){
		return Vector3.Distance (ref_player_pos.transform.position, this.transform.position);
	}

	public void Enemy_Death(){
		if (enemy_status.Equals (EnemyStatus.death)) {
			return;
		}

	}
}
