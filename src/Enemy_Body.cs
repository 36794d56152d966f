/*
 * Turns a hit on one body collider into damage on the Enemy_AI_Human component of the root object.
 * The amount depends on Selected_Body_Part.
 */
using UnityEngine;
using DigitalRuby.LightningBolt;

public class Enemy_Body : MonoBehaviour {

	public enum Body_Type{
		None,
		Head,
		Chest,
		Legs,
		FullBody
	}

	public Body_Type Selected_Body_Part;

	void Update () {
	}


	public void DoSlowmotion(){
		
	}

	/// <summary>
	/// Passes the given amount through without checking which body part was hit.
	/// </summary>
	public void Fake_Damage(float damge){
		gameObject.transform.root.gameObject.GetComponent<Enemy_AI_Human> ().ApplyDamage (damge);
	}

	public void Damage_Enemey(float damge){
		// Head always deals 100 and also plays the headshot sound when a sound controller exists.
		// Chest deals 50. FullBody passes damge through. Legs and None deal nothing.
		switch (Selected_Body_Part) {
		case Body_Type.Head:
			if (Singleton<Game_Controller>.Instance.ref_soundController != null) {
				
				Singleton<Game_Controller>.Instance.ref_soundController.play_HeadShoot ();
			}
			gameObject.transform.root.gameObject.GetComponent<Enemy_AI_Human> ().ApplyDamage (100);
			break;
		case Body_Type.Chest:
			gameObject.transform.root.gameObject.GetComponent<Enemy_AI_Human> ().ApplyDamage (50);
			break;
		case Body_Type.FullBody:
			gameObject.transform.root.gameObject.GetComponent<Enemy_AI_Human> ().ApplyDamage (damge);
			break;
		default:
			break;
		}
	}
}
