/*
 * Trigger zone that shows the shared helping-hand image while the player is inside. Once the
 * shared loader reaches 0.9, it fires the animator's run trigger, hides its own mesh and schedules
 * its root object for destruction, then steers its agent toward a fixed target every frame.
 */
using UnityEngine;

public class LookAtPlayer : MonoBehaviour {


	public Animator ref_anim;
	public NavMeshAgent ref_agent;
	private bool canRun;

	void Start () {
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.transform.gameObject.transform.root.gameObject.CompareTag ("Player")) {
			Debug.LogError ("HELLO BROTHER");
			Singleton<Game_Controller>.Instance.ref_UIHelpingHand.helpingHand.transform.gameObject. SetActive (true);
		}
	}

	void OnTriggerStay(Collider other)
	{

		// Unlike enter and exit, this matches the colliding object's own name rather than its
		// root's tag.
		if (other.transform.gameObject.name == "Player_Controller") {

			if(canRun==false)
			{
			if (Singleton<Game_Controller>.Instance.ref_UIHelpingHand.helping_Loader.fillAmount >= 0.9f)
				{
					// canRun latches true, so the 0.9 check fires only once and Update keeps
					// steering from then on.
					canRun = true;
					ref_anim.SetTrigger ("canRun");

					GetComponent<MeshRenderer> ().enabled = false;
					Destroy (transform.gameObject.transform.root.gameObject, destroyTime);
				}
			}

		}

	}
	public Transform ref_fakeDest;
	public float destroyTime;
	void OnTriggerExit(Collider other)
	{
		// Only the player leaving hides the hand, checked as on enter.
		if (other.transform.gameObject.transform.root.gameObject.CompareTag ("Player")) {
			Singleton<Game_Controller>.Instance.ref_UIHelpingHand.helpingHand.transform.gameObject. SetActive (false);
		}
	}
	void Update () {
		if (canRun) {
			ref_agent.SetDestination (ref_fakeDest.position);
		}
	}
}
