/*
 * Checks single components in objects the test builds itself: mouse and drag camera turning,
 * easing to a target, image fades, bullets, unparenting, material and line setup, and the minimap
 * parts. Each test builds its objects inside Host.Build, then runs frames through Host.Frame, Wait
 * or Until and reads back transforms, alphas or sprites. Rotations are compared by the smallest
 * angle between them, so a stored 300 degrees matches an expected -60.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Camera controls, effects and the minimap parts.</summary>
public class ComponentViewTests : ComponentTest
{
	/// <summary>
	/// Smallest distance in degrees between two angles, from 0 to 180. C# % keeps the sign, so the
	/// +540 lifts negative remainders. For a = 1 and b = 359: -358 % 360 = -358, + 540 = 182, % 360
	/// = 182, - 180 = 2.
	/// </summary>
	static float Off(float a, float b) { return Mathf.Abs(((a - b) % 360f + 540f) % 360f - 180f); }

	/// <summary>
	/// Asserts each local Euler angle within 0.01 degree of the expected one, and puts the actual
	/// angles in the failure message.
	/// </summary>
	static void Euler(Transform t, float x, float y, float z)
	{
		Vector3 e = t.localEulerAngles;
		// localEulerAngles come back in 0..360, so a plain equality would fail for negative
		// expectations.
		Assert.True(Off(e.x, x) < 0.01f && Off(e.y, y) < 0.01f && Off(e.z, z) < 0.01f, "euler " + e.x + ", " + e.y + ", " + e.z);
	}

	[Fact]
	public void MouseLook_c_turns_by_the_last_Aim_every_frame_with_pitch_clamped_at_60()
	{
		MouseLook_c look = null;
		Host.Build(() => look = Make<MouseLook_c>("Head").gameObject.AddComponent<Rigidbody>().gameObject.GetComponent<MouseLook_c>());
		Host.Frame(1f / 60f);
		// The body is added after the look component, yet its rotation is frozen once a frame has
		// run.
		Assert.True(look.GetComponent<Rigidbody>().freezeRotation);
		look.Aim(new Vector2(1f, 1f));
		Wait(3f / 60f);
		// Three sixtieths of a second at Aim (1, 1) give 45 degrees, and pitch turns negative when
		// looking up.
		Euler(look.transform, -45f, 45f, 0f);
		Wait(2f / 60f);
		// Two more sixtieths would take pitch to -75, but it stops at -60 while yaw goes on to 75.
		Euler(look.transform, -60f, 75f, 0f);
		look.Aim(Vector2.zero);
		Wait(0.5f);
		// A zero Aim stops the turning, so the angles hold through half a second.
		Euler(look.transform, -60f, 75f, 0f);
	}

	[Fact]
	public void Smooth_Camera_Movement_turns_by_drags_in_its_area_at_the_slider_sensitivity_clamped()
	{
		Smooth_Camera_Movement cam = null;
		Host.Build(() =>
		{
			Slider s = Make<Slider>("Sensitivity");
			s.maxValue = 20f;
			s.value = 10f;
			cam = Make<Smooth_Camera_Movement>("Camera");
			// The camera reads its sensitivity from this slider object, here 10 of 20.
			cam.sliderObj = s.gameObject;
		});
		Host.Frame(1f / 60f);
		Input.mousePosition = new Vector3(100f, 300f, 0f);
		Input.SetMouseButton(0, true);
		Host.Frame(1f / 60f);
		Input.mousePosition = new Vector3(140f, 100f, 0f);
		Host.Frame(1f / 60f);
		Euler(cam.transform, -60f, 20f, 0f); // yaw 40 x 0.05 x 10; pitch 200 x 0.05 x 10 stops at 60
		Input.mousePosition = new Vector3(1000f, 100f, 0f); // right of 70% of the 1280 px width
		Host.Frame(1f / 60f);
		Input.mousePosition = new Vector3(1100f, 400f, 0f);
		Host.Frame(1f / 60f);
		// The button stays held, but frames with the cursor right of the area turn nothing, even
		// the move up to y 400.
		Euler(cam.transform, -60f, 20f, 0f);
	}

	[Fact]
	public void Move_turns_its_rigidbody_while_the_mouse_drags_and_drag_stops_it_after_release()
	{
		move model = null;
		Host.Build(() =>
		{
			Make<Camera>("Main Camera").gameObject.tag = "MainCamera";
			model = Make<move>("Model");
		});
		Rigidbody body = model.GetComponent<Rigidbody>();
		// The component sets up a Rigidbody on its object with gravity off.
		Assert.False(body.useGravity);
		Input.mousePosition = new Vector3(640f, 360f, 0f);
		Input.SetMouseButton(0, true);
		Host.Frame(1f / 60f);
		Input.mousePosition = new Vector3(768f, 360f, 0f);
		Wait(0.5f);
		Vector3 e = model.transform.eulerAngles;
		// A 128 px drag to the right for half a second turns the model about its vertical axis
		// only, by more than 5 and less than 90 degrees.
		Assert.True(e.y > 5f && e.y < 90f && Off(e.x, 0f) < 0.01f, "yaw " + e.y);
		Input.SetMouseButton(0, false);
		Wait(2f);
		float yaw = model.transform.eulerAngles.y;
		Wait(1f);
		// After release the spin dies out, so yaw stays the same to one decimal place over a
		// further second.
		Assert.Equal(yaw, model.transform.eulerAngles.y, 1);
	}

	[Fact]
	public void MoveTargetss_eases_round_to_face_its_target()
	{
		MoveTargetss turret = null;
		Host.Build(() =>
		{
			turret = Make<MoveTargetss>("Turret");
			turret.Target = Make<Transform>("Target", 10f, 0f, 0f).gameObject;
			turret.RotationSpeed = 3f;
		});
		Host.Frame(1f / 60f);
		// After one frame the turret has turned only partly toward +x, so it eases rather than
		// snaps.
		Assert.InRange(turret.transform.forward.x, 0.01f, 0.2f);
		Wait(3f);
		Assert.True(turret.transform.forward.x > 0.9999f);
	}

	[Fact]
	public void DamageSplash_fades_its_images_on_real_time_and_hides_after_2_s_of_game_time()
	{
		Image blood = null;
		GameObject splash = null;
		Host.Build(() =>
		{
			blood = Make<Image>("Blood");
			splash = new GameObject("Splash");
			splash.AddComponent<DamageSplash>().rf_imgs = new[] { blood };
		});
		Time.timeScale = 0.5f;
		Wait(1.5f);
		// Waits here count real time. Alpha falls 0.3 per real second from 1: 1 - 0.3 × 1.5 =
		// 0.55.
		Assert.Equal(0.55f, blood.alpha, 2);
		Wait(1.5f);
		// At 3 s real time the alpha is 1 - 0.3 × 3 = 0.1, but at half time scale that is only 1.5
		// s of game time, so the splash is still up.
		Assert.Equal(0.1f, blood.alpha, 3);
		Assert.True(splash.activeSelf);
		Wait(1.1f);
		// 4.1 s real is 2.05 s of game time, past the 2 s the splash stays up.
		Assert.False(splash.activeSelf);
		splash.SetActive(true);
		// Enabling the splash again resets its images to full alpha.
		Assert.Equal(1f, blood.alpha);
	}

	[Fact]
	public void Image_Fader_shows_the_next_sprite_each_time_fades_it_out_and_hides()
	{
		Image img = null;
		Sprite[] sprites = { new Sprite { name = "Hurt1" }, new Sprite { name = "Hurt2" } };
		Host.Build(() =>
		{
			img = Make<Image>("Hurt");
			Image_Fader f = img.gameObject.AddComponent<Image_Fader>();
			f.fade_duration = 1f;
			f.ref_imgs = sprites;
		});
		// The first sprite is set as soon as the fader starts.
		Assert.Same(sprites[0], img.sprite);
		Wait(0.5f);
		// Over a 1 s fade, alpha stands at 0.5 halfway through.
		Assert.Equal(0.5f, img.alpha, 2);
		Until(() => !img.gameObject.activeSelf, 0.6f);
		Assert.Equal(0f, img.alpha, 4);
		img.gameObject.SetActive(true);
		// Each enable shows the next sprite at full alpha.
		Assert.Equal((sprites[1], 1f), (img.sprite, img.alpha));
		Until(() => !img.gameObject.activeSelf, 1.1f);
		img.gameObject.SetActive(true);
		// With two sprites, the third showing wraps back to the first.
		Assert.Same(sprites[0], img.sprite);
	}

	[Fact]
	public void Bullet_flies_on_game_time_and_goes_after_2_s_of_real_time_even_when_paused()
	{
		Bullet b = null;
		Host.Build(() => b = Make<Bullet>("Bullet"));
		Wait(1f);
		// The bullet moves 0.8 units per second of game time along +z.
		Assert.Equal(0.8f, b.transform.position.z, 2);
		Time.timeScale = 0f;
		Wait(0.9f);
		// At zero time scale it stops moving but its real-time lifetime keeps running.
		Assert.Equal(0.8f, b.transform.position.z, 2);
		Assert.True(b != null);
		Wait(0.2f);
		// Unity's overloaded == reports a destroyed object as null: it is gone between 1.9 and 2.1
		// s of real time.
		Assert.True(b == null);
	}

	[Fact]
	public void Unparent_ME_leaves_its_parent_after_a_tenth_of_a_second_where_it_stands()
	{
		Transform rope = null;
		Host.Build(() =>
		{
			Transform heli = Make<Transform>("Heli", 5f, 0f, 0f);
			heli.rotation = Quaternion.Euler(0f, 90f, 0f);
			rope = Make<Unparent_ME>("Rope").transform;
			rope.SetParent(heli, false);
			rope.localPosition = new Vector3(0f, 0f, 2f);
		});
		Wait(0.05f);
		Assert.NotNull(rope.parent);
		Wait(0.1f);
		Assert.Null(rope.parent);
		// The heli's 90 degree yaw turns the rope's local (0, 0, 2) into (2, 0, 0). Added to the
		// heli at (5, 0, 0), that gives world (7, 0, 0), which the rope keeps after leaving its
		// parent.
		Assert.True(Vector3.Distance(new Vector3(7f, 0f, 0f), rope.position) < 1e-4f);
		Euler(rope, 0f, 90f, 0f);
	}

	[Fact]
	public void Change_Material_and_Line_RendererTest_set_their_renderers()
	{
		Material[] mats = { new Material { name = "Camo" }, new Material { name = "Desert" }, new Material { name = "Snow" } };
		SkinnedMeshRenderer[] skins = null;
		LineRenderer line = null;
		Transform gun = null;
		Host.Build(() =>
		{
			skins = Enumerable.Range(0, 6).Select(i => Make<SkinnedMeshRenderer>("Soldier" + i)).ToArray();
			foreach (SkinnedMeshRenderer s in skins)
				s.gameObject.AddComponent<change_Material>().ref_matType = mats;
			gun = Make<Transform>("Gun", 1f, 2f, 3f);
			line = Make<LineRenderer>("Laser", 4f, 5f, 6f);
			line.gameObject.AddComponent<Line_RendererTest>().reF_starting = gun.gameObject;
		});
		Host.Frame(1f / 60f);
		// Each of the six renderers gets one of the three materials.
		Assert.All(skins, s => Assert.Contains(s.material, mats));
		// Across six renderers, at least two different materials are chosen.
		Assert.True(skins.Select(s => s.material).Distinct().Count() > 1);
		// The line runs from its own position to the starting object's position.
		Assert.Equal(new[] { new Vector3(4, 5, 6), new Vector3(1, 2, 3) }, line.positions);
		gun.position = new Vector3(0f, 0f, 9f);
		Host.Frame(1f / 60f);
		// The line's end follows the gun each frame.
		Assert.Equal(new Vector3(0, 0, 9), line.positions[1]);
	}

	[Fact]
	public void Minimap_InnerMap_radius_MapArrow_rotation_and_MarkerGroup_rect()
	{
		var map = new GameObject("Map");
		map.AddComponent<RectTransform>().sizeDelta = new Vector2(200f, 100f);
		InnerMap inner = map.AddComponent<InnerMap>();
		// Adding InnerMap also puts an Image on the map.
		Assert.NotNull(map.GetComponent<Image>());
		// The expected radius is 50 for a 200 × 100 rect: half of the 100 side.
		Assert.Equal(50f, inner.getMapRadius());
		var arrow = new GameObject("Arrow");
		arrow.AddComponent<RectTransform>().SetParent(map.transform);
		map.transform.rotation = Quaternion.Euler(0f, 0f, 90f);
		arrow.AddComponent<MapArrow>().rotate(Quaternion.Euler(0f, 0f, 30f));
		// The parent is turned 90 degrees, yet the arrow ends at a world z of 30, so rotate sets
		// the world rotation.
		Assert.Equal(30f, arrow.transform.eulerAngles.z, 3);
		Assert.Null(new GameObject("NoRect").AddComponent<MapArrow>().ArrowRect);
		// Without a RectTransform, the arrow's rect stays null and this line is printed.
		Assert.Contains("Error: RectTransform not found. MapArrow script must by attached to an Image.", Host.Printed);
		MarkerGroup markers = new GameObject("Markers").AddComponent<MarkerGroup>();
		Assert.Same(markers.transform, markers.MarkerGroupRect);
	}
}
