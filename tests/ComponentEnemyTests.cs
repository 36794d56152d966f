/*
 * Drives each enemy script through the engine host on flat ground and checks its state machine,
 * animation and movement as game time passes. Host.Build sets up the scene. Wait, Until and
 * Host.Frame then advance time while the assertions read status fields, animator or animation
 * state, agent destinations and Host.Printed. Player places the hit point the chasing enemies
 * target, Hud wires the kill counter, and Points and Enemy build waypoints and enemies. Timed
 * checks bracket an event between two waits, such as still alive at 4.9 s and gone at 5.1 s.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Enemies on flat ground, with a scene controller holding one player hit point.</summary>
public class ComponentEnemyTests : ComponentTest
{
	/// <summary>
	/// Adds a Scene_Controller whose only player hit point and look-at target is one Transform on
	/// the ground at (x, 0, z); tests move that Transform to move the player.
	/// </summary>
	static Transform Player(float x, float z)
	{
		var scene = Make<Scene_Controller>("Scene");
		Transform hit = Make<Transform>("PlayerHit", x, 0f, z);
		scene.ref_Player_Hit_Pts = new[] { hit };
		scene.ref_player_LookAt = hit.gameObject;
		return hit;
	}

	/// <summary>The HUD's enemy counter (its UI_Controller never starts: only the counter is used).</summary>
	static Text Hud()
	{
		Text counter = Make<Text>("EnemyCounter");
		var hud = new GameObject("HUD");
		// Deactivating the HUD before AddComponent is the step that keeps UI_Controller from
		// starting. The counter is then published through Game_Controls.Instance, where the death
		// test reads it back as 1/0.
		hud.SetActive(false);
		UI_Controller ui = hud.AddComponent<UI_Controller>();
		ui.ref_enemy_counter = counter;
		Game_Controls.Instance.ref_UI_Controller = ui;
		return counter;
	}

	/// <summary>
	/// Turns x, z pairs into ground waypoints named Point0, Point1 and so on. Points(0, -9, 0, 6,
	/// 6, 6) gives (0, 0, -9), (0, 0, 6) and (6, 0, 6); an odd trailing value is dropped by the
	/// integer division.
	/// </summary>
	static Transform[] Points(params float[] xz)
	{
		return Enumerable.Range(0, xz.Length / 2).Select(i => Make<Transform>("Point" + i, xz[2 * i], 0f, xz[2 * i + 1])).ToArray();
	}

	/// <summary>
	/// Places a T at (0, y, 0), named after its type, then adds each extra component type that
	/// enemy needs, such as Animation or NavMeshAgent.
	/// </summary>
	static T Enemy<T>(float y = 0f, params Type[] parts) where T : MonoBehaviour
	{
		T e = Make<T>(typeof(T).Name, 0f, y, 0f);
		foreach (Type part in parts)
			e.gameObject.AddComponent(part);
		return e;
	}

	/// <summary>
	/// Distance on the ground plane, ignoring height: (3, 5, 4) against the origin gives 5.
	/// </summary>
	static float Flat(Vector3 a, Vector3 b) { return new Vector2(a.x - b.x, a.z - b.z).magnitude; }

	[Fact]
	public void Enemy_AI_patrols_then_once_hurt_chases_attacks_fakes_and_reports_its_death_once()
	{
		Enemy_AI e = null;
		Transform player = null;
		Text hud = null;
		Host.Build(() =>
		{
			player = Player(0f, 20f);
			hud = Hud();
			e = Enemy<Enemy_AI>(0f, typeof(Animation), typeof(CharacterController));
			e.ref_enemyMode = Enemy_AI.enemyMode.happy;
			e.ref_enemyStatus = Enemy_AI.enemyStatus.idle;
			e.anger_Threshold = 50;
			e.attacking_Dist = 2;
			e.basic_speed = 4;
			e.player_chase_speed = e.fake_chase_speed = 8;
			e.ref_Petroling_POS = Points(0, -9, 0, 6, 6, 6);
			e.ref_Fake_Targets_POS = Points(0, -9, -10, 20);
		});
		Animation anim = e.GetComponent<Animation>();
		// At speed 4, half a second moves about 2 units. z above 1 with x still 0 shows the walk
		// heads to point 1 at (0, 0, 6) rather than to point 0 at (0, 0, -9).
		Wait(0.5f);
		Assert.Equal(Enemy_AI.enemyStatus.petroling, e.ref_enemyStatus);
		Assert.True(e.transform.position.z > 1f && e.transform.position.x == 0f); // to point 1, not 0
		Wait(1f);
		Assert.True(e.transform.position.x > 0f); // on to point 2
		// With anger_Threshold at 50, a single 60-point hit is expected to switch the happy enemy
		// to chasing on the next frame.
		e.ApplyDamage(60);
		Assert.Contains("kiro damage is 60", Host.Printed);
		Host.Frame(1f / 60f);
		Assert.Equal(Enemy_AI.enemyStatus.chasing, e.ref_enemyStatus);
		Until(() => e.ref_enemyStatus == Enemy_AI.enemyStatus.attacking);
		Vector3 at = e.transform.position;
		Assert.True(Vector3.Distance(at, player.position) < 2f);
		Assert.Equal("attack", anim.clipPlaying);
		// While attacking, the enemy must hold its spot for 3.9 s and then switch to a fake chase
		// within 0.2 s more.
		Wait(3.9f);
		Assert.Equal(at, e.transform.position);
		Until(() => e.ref_enemyStatus == Enemy_AI.enemyStatus.fake_chasing, 0.2f);
		Until(() => e.ref_enemyStatus == Enemy_AI.enemyStatus.fake_attacking);
		// The fake attack ends near (-10, 0, 20), the second fake target, far from the first one
		// at (0, 0, -9).
		Assert.True(Vector3.Distance(e.transform.position, new Vector3(-10, 0, 20)) < 2f);
		Wait(3.9f);
		Until(() => e.ref_enemyStatus == Enemy_AI.enemyStatus.chasing, 0.2f);
		// With the earlier 60, these reach 100 and must kill, but only one of the two 40-point
		// hits may be logged, and the counter must read 1/0.
		e.ApplyDamage(40);
		e.ApplyDamage(40);
		Assert.Equal(Enemy_AI.enemyStatus.death, e.ref_enemyStatus);
		Assert.Equal("death", anim.clipPlaying);
		Assert.Equal("1/0", hud.text);
		Assert.Single(Host.Printed, "kiro damage is 40");
		// The body must still exist 4.9 s after death and be gone by 5.1 s; e == null turning true
		// marks the destruction.
		Wait(4.9f);
		Assert.True(e != null);
		Wait(0.2f);
		Assert.True(e == null);
	}

	/// <summary>
	/// Shared setup for the human enemy: agent, animator and controller, a patrol range of 10 at
	/// speed 4 and a stop count of 1, starting happy and idle at height y.
	/// </summary>
	static Enemy_AI_Human1 Human1(float y)
	{
		var e = Enemy<Enemy_AI_Human1>(y, typeof(NavMeshAgent), typeof(Animator), typeof(CharacterController));
		e.ref_enemyMode = Enemy_AI_Human1.enemyMode.happy;
		e.ref_enemyStatus = Enemy_AI_Human1.enemyStatus.idle;
		e.range = 10;
		e.basic_speed = 4;
		e.default_stop_count = 1;
		return e;
	}

	[Fact]
	public void Enemy_AI_Human1_patrols_reachable_random_points_and_stays_put_when_none_is_found()
	{
		Enemy_AI_Human1 e = null, onCliff = null;
		Host.Build(() =>
		{
			Player(0f, 100f);
			e = Human1(0f);
			onCliff = Human1(50f); // far above the ground: no sample reaches the mesh
		});
		// After one frame, the first random destination must lie on the ground and within range 10
		// of the start, but at least 0.01 away from it.
		Host.Frame(1f / 60f);
		NavMeshAgent agent = e.GetComponent<NavMeshAgent>();
		Animator anim = e.GetComponent<Animator>();
		Vector3 first = agent.destination;
		Assert.Equal(0f, first.y);
		Assert.InRange(Flat(first, Vector3.zero), 0.01f, 10f);
		Assert.Contains("Marlo Selected path is True", Host.Printed);
		Until(() => anim.currentState == "Idle1");
		Assert.True(Flat(e.transform.position, first) < 1f && agent.isStopped);
		// The enemy must still be idle 0.9 s after arriving and walk again within another 0.2 s,
		// to a different destination.
		Wait(0.9f);
		Assert.Equal("Idle1", anim.currentState);
		Until(() => anim.currentState == "WalkCarryRifle1", 0.2f);
		Assert.NotEqual(first, agent.destination);
		// The enemy 50 units up finds no reachable point, so its agent destination stays at its
		// own position.
		Assert.Equal(onCliff.transform.position, onCliff.GetComponent<NavMeshAgent>().destination);
	}

	[Fact]
	public void Enemy_AI_Human2_patrols_points_near_its_centre_its_fake_attack_runs_to_one_and_once_dead_it_stops_shooting()
	{
		Enemy_AI_Human2 e = null;
		Transform player = null, centre = null;
		GameObject muzzle = null;
		Host.Build(() =>
		{
			player = Player(0f, 60f);
			centre = Make<Transform>("Centre", 10f, 0f, 10f);
			muzzle = new GameObject("Muzzle");
			muzzle.SetActive(false);
			e = Enemy<Enemy_AI_Human2>(0f, typeof(NavMeshAgent), typeof(Animator));
			e.ref_test = centre.gameObject;
			e.ref_muzzle = muzzle;
			e.ref_enemyMode = Enemy_AI_Human2.enemyMode.happy;
			e.ref_enemyStatus = Enemy_AI_Human2.enemyStatus.idle;
			e.range_area = 5;
			e.ref_Alert_Range = 6;
			e.attacking_Dist = 3;
			e.basic_speed = 4;
			e.player_chase_speed = e.fake_chase_speed = 5;
		});
		Wait(2f / 60f); // the agent gets the target on the frame after it is picked
		NavMeshAgent agent = e.GetComponent<NavMeshAgent>();
		Animator anim = e.GetComponent<Animator>();
		Assert.InRange(Flat(agent.destination, centre.position), 0f, 1f);
		Assert.Equal(0f, agent.destination.y);
		Assert.Contains("Weldenia Selected path is True", Host.Printed);
		Until(() => anim.currentState == "Idle1");
		// Putting the player 5 units away, inside the alert range of 6, must make the enemy fire:
		// muzzle shown and the rifle-shot state played.
		player.position = e.transform.position + new Vector3(0f, 0f, 5f);
		Until(() => muzzle.activeSelf);
		Assert.Equal("ShotRifle1", anim.currentState);
		// The call log must appear within 3.1 s; one frame later the enemy is fake chasing toward
		// a point again near the centre.
		Until(() => Logged("I AM CALLING ......."), 3.1f);
		Host.Frame(1f / 60f);
		Assert.Equal(Enemy_AI_Human2.enemyStatus.fake_chasing, e.ref_enemyStatus);
		Assert.InRange(Flat(agent.destination, centre.position), 0f, 1f);
		// With no ground point near the new origin, the test expects the enemy to fall back to
		// chasing, then attacking the player.
		e.ref_gameObj_origin = new Vector3(10f, 50f, 10f); // no point near it lies on the ground
		Until(() => e.ref_enemyStatus == Enemy_AI_Human2.enemyStatus.chasing);
		Until(() => e.ref_enemyStatus == Enemy_AI_Human2.enemyStatus.attacking);
		e.ApplyDamage(100);
		// The muzzle is hidden right after the killing hit; staying hidden for 4.8 s shows the
		// dead enemy no longer shoots.
		muzzle.SetActive(false);
		Wait(4.8f);
		Assert.False(muzzle.activeSelf);
	}

	[Fact]
	public void Movement_Test_visits_waypoints_1_2_3_1_and_a_hit_below_90_starts_the_chase()
	{
		Movement_Test e = null, unset = null;
		Transform player = null;
		Host.Build(() =>
		{
			player = Player(0f, -30f);
			// Because this enemy has no target, alert_Enemy at the end must leave it at (0, 5, 0).
			unset = Enemy<Movement_Test>(5f, typeof(Animation), typeof(CharacterController)); // mode none: no target
			e = Enemy<Movement_Test>(0f, typeof(Animation), typeof(CharacterController));
			e.ref_enemyMode = Movement_Test.enemyMode.happy;
			e.ref_enemyStatus = Movement_Test.enemyStatus.idle;
			e.speed = 10;
			e.ref_Petroling_POS = Points(-40, 0, 0, 10, 10, 10, 10, 0);
		});
		var visited = new List<int>();
		// Records each waypoint the enemy comes within 2.5 units of, once per arrival; the check
		// against the last entry skips the frames it lingers near the same point. The loop stops
		// after 300 frames (5 s at 60 fps) or four arrivals.
		for (int i = 0; i < 300 && visited.Count < 4; i++)
		{
			Host.Frame(1f / 60f);
			int near = Array.FindIndex(e.ref_Petroling_POS, p => Vector3.Distance(p.position, e.transform.position) < 2.5f);
			if (near >= 0 && (visited.Count == 0 || visited[^1] != near))
				visited.Add(near);
		}
		// Point 0 at (-40, 0, 0) is never reached; after point 3 the patrol wraps back to point 1.
		Assert.Equal(new[] { 1, 2, 3, 1 }, visited);
		// A hit of 15 must start the chase on the next frame and drop speed from 10 to 5.
		e.ApplyDamage(15);
		Host.Frame(1f / 60f);
		Assert.Equal(Movement_Test.enemyStatus.chasing, e.ref_enemyStatus);
		Assert.Equal(5f, e.speed);
		Until(() => e.ref_enemyStatus == Movement_Test.enemyStatus.attacking);
		Assert.True(Vector3.Distance(e.transform.position, player.position) < 3f);
		Assert.Equal("attack", e.GetComponent<Animation>().clipPlaying);
		unset.alert_Enemy();
		Wait(0.1f);
		Assert.Equal(new Vector3(0f, 5f, 0f), unset.transform.position);
	}

	[Fact]
	public void Enemy_Behaviour_idles_and_patrols_then_chases_the_player_fires_and_runs_for_cover()
	{
		Enemy_Behaviour e = null;
		Transform player = null;
		Host.Build(() =>
		{
			player = Make<Transform>("FPS_Player_Pivot", 0f, 0f, 100f);
			e = Enemy<Enemy_Behaviour>(0f, typeof(NavMeshAgent), typeof(Animator));
			e.ref_enemy_Child = new GameObject("Spine");
			e.ref_petrolingPOS = Points(0, 10, 10, 10);
		});
		Animator anim = e.GetComponent<Animator>();
		NavMeshAgent nav = e.GetComponent<NavMeshAgent>();
		// A random idle trigger fires during the build, before any frame runs.
		Assert.Contains(anim.triggers[0], new[] { "Idle1", "Idle2" });
		Host.Frame(1f / 60f);
		Assert.Equal(Enemy_Behaviour.EnemyStatus.walk, e.enemy_status);
		Assert.Equal(new Vector3(0, 0, 10), nav.destination);
		Until(() => e.enemy_status == Enemy_Behaviour.EnemyStatus.idle);
		Assert.True(nav.isStopped);
		// Idle at the first point must last over 4.5 s and end within 2 s more, after which the
		// walk goes to the second point.
		Wait(4.5f);
		Assert.Equal(Enemy_Behaviour.EnemyStatus.idle, e.enemy_status);
		Until(() => e.enemy_status == Enemy_Behaviour.EnemyStatus.walk, 2f);
		Assert.Equal(new Vector3(10, 0, 10), nav.destination);
		// Placing the player 12 units away switches the enemy to attack mode 4, running straight
		// at the player's position.
		player.position = e.transform.position + new Vector3(-12f, 0f, 0f);
		Host.Frame(1f / 60f);
		Assert.Equal(Enemy_Behaviour.EnemyMode.attackedType4, e.enemy_mode);
		Assert.Equal(Enemy_Behaviour.EnemyStatus.run, e.enemy_status);
		Assert.Equal(player.position, nav.destination);
		// It must stop within 5 units to fire standing, then within 2.1 s log and run back to the
		// first patrol point, (0, 0, 10).
		Until(() => e.enemy_status == Enemy_Behaviour.EnemyStatus.runShoot);
		Assert.True(Vector3.Distance(e.transform.position, player.position) <= 5f && nav.isStopped);
		Assert.Equal("canFire_Stand", anim.triggers.Last());
		Until(() => Logged("NOOFCA"), 2.1f);
		Assert.Equal(Enemy_Behaviour.EnemyStatus.run, e.enemy_status);
		Assert.Equal(new Vector3(0, 0, 10), nav.destination);
	}

	[Fact]
	public void DamageEnemy_dies_after_four_hits_of_25_once_and_is_removed_a_second_later()
	{
		DamageEnemy e = null;
		Host.Build(() => e = Enemy<DamageEnemy>(0f, typeof(Animation)));
		Host.Frame(1f / 60f);
		for (int i = 0; i < 3; i++)
			e.ApplyDamage(25);
		Assert.False(e.isDie);
		// Four hits of 25 must leave health at exactly 0 and the enemy dead. The fifth hit must
		// change nothing, so only four damage lines are printed.
		e.ApplyDamage(25);
		e.ApplyDamage(25);
		Assert.True(e.isDie);
		Assert.Equal(0f, e.health);
		Assert.Equal("death", e.GetComponent<Animation>().clipPlaying);
		Assert.Equal(4, Host.Printed.Count(l => l == "weldenia damage is 25"));
		// Removed between 0.9 and 1.1 s after death.
		Wait(0.9f);
		Assert.True(e != null);
		Wait(0.2f);
		Assert.True(e == null);
	}

	[Fact]
	public void Animal_Enemy_Handler_follows_its_destination_only_while_near_the_player()
	{
		Animal_Enemy_Handler a = null;
		Transform prey = null;
		Host.Build(() =>
		{
			a = Enemy<Animal_Enemy_Handler>(0f, typeof(NavMeshAgent));
			prey = Make<Transform>("Prey", 10f, 0f, 0f);
			a.Enemy_Destination = prey.gameObject;
		});
		// While not near the player, the animal stays at the origin for a full second even with a
		// destination set.
		Wait(1f);
		Assert.Equal(Vector3.zero, a.transform.position);
		a.isEnemy_Near_to_Player = true;
		// Once near, it covers about 3.5 units along x in one second, and one more frame retargets
		// the agent to the prey's new position.
		Wait(1f);
		Assert.Equal(3.5f, a.transform.position.x, 1);
		prey.position = new Vector3(10f, 0f, 10f);
		Host.Frame(1f / 60f);
		Assert.Equal(prey.position, a.GetComponent<NavMeshAgent>().destination);
	}
}
