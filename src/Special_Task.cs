/*
 * Trigger zone for a character that always faces the camera, prompts the player and then runs off.
 * Enter plays voice 0 and shows the shared helping hand, gated by can_call. Stay waits until the
 * shared loader reaches 0.9, then hides the hand, disables its sphere collider, plays voice 1,
 * fires the run trigger, hides its mesh and schedules its root for destruction after destroyTime.
 * From then on, Update steers the agent toward ref_fakeDest.
 */
using UnityEngine;

public class Special_Task : MonoBehaviour {
	public Animator ref_anim;
	public NavMeshAgent ref_agent;
	private bool canRun;
	public Transform ref_fakeDest;
	public float destroyTime;
	public enum TaskType {
		None = 0,
		Hostages = 1,
		Time_Bomb = 2

	}
	public TaskType selected_Task;
	void test ()
	{
		if (selected_Task.Equals (TaskType.Hostages)) {
			Debug.Log ("Do something...");
		} else if (selected_Task.Equals (TaskType.Time_Bomb)) {

			Debug.Log ("Do something..its Time Bomb.");
		}
	}
	void Start ()
	{
		
	}
	/// <summary>
	/// Cleared on enter and set again on exit, so voice 0 plays once per visit.
	/// </summary>
	private bool can_call=true;
	void play_sound_once()
	{
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.transform.gameObject.transform.root.gameObject.CompareTag ("Player")) {
			if (can_call == false) {
				return;
			}
			if (Singleton<Game_Controller>.Instance.ref_soundController != null) {
				Singleton<Game_Controller>.Instance.ref_soundController.play_VIP_voice (0);
			}
			Singleton<Game_Controller>.Instance.ref_UIHelpingHand.helpingHand.transform.gameObject. SetActive (true);
			can_call = false;
		}
	}

	void OnTriggerStay(Collider other)
	{
		if (other.transform.gameObject.transform.root.gameObject.CompareTag ("Player")) {

			if (canRun == false) {

				if (Singleton<Game_Controller>.Instance.ref_UIHelpingHand.helping_Loader.fillAmount >= 0.9f) {
					canRun = true;
					Singleton<Game_Controller>.Instance.ref_UIHelpingHand.helpingHand.transform.gameObject. SetActive (false);
					GetComponent<SphereCollider> ().enabled=false;
					if (Singleton<Game_Controller>.Instance.ref_soundController != null) {
						Singleton<Game_Controller>.Instance.ref_soundController.play_VIP_voice (1);
					}
					ref_anim.SetTrigger ("canRun");

					GetComponent<MeshRenderer> ().enabled = false;
					Destroy (transform.gameObject.transform.root.gameObject, destroyTime);
				}
			}

		}

	}
	/// <summary>
	/// There is no collider check here, so any collider leaving resets can_call and hides the hand.
	/// </summary>
	void OnTriggerExit()
	{
		can_call = true;
		Singleton<Game_Controller>.Instance.ref_UIHelpingHand.helpingHand.transform.gameObject. SetActive (false);
	}
	void Update () {
		transform.LookAt (Camera.main.transform.position);
		if (canRun) {
			ref_agent.SetDestination (ref_fakeDest.position);
		}
	}
}
