/*
 * Rotates this object from touch drags. Start builds a TouchScreenVal over the left part of the
 * screen. Update negates the drag's Y, scales the drag by TouchSensMult and passes it to Aim, and
 * OnGUI draws the touch area.
 */
using UnityEngine;

public class Smooth_Camera_Movement : MonoBehaviour
{
	 private float rotationY;
	 private float rotationX;
	[Header("Camera rotation varibales")]
	public float sensitivityX = 15F;
	public float sensitivityY = 15F;
	 public float minimumX = -360F;
	 public float maximumX = 360F;
	 public  float minimumY = -60F;
	 public float maximumY = 60F;

	 private Vector2 mouseDirection;


	public TouchScreenVal touchAim;
	public float TouchSensMult = 0.05f; 

	private float scwidth;
	private float scheight;
	public GameObject sliderObj;
	void Start ()
	{
		if (Application.isEditor) {
			sensitivityX = 15F;
			sensitivityY = 15F;
		}
		scwidth = Screen.width;
		scheight = Screen.height;
		// The touch area spans 0.7 of the screen width, half plus a fifth: a 1920-pixel screen
		// gives 960 + 384 = 1344.
		scwidth = scwidth/2f +scwidth/5;
		touchAim = new TouchScreenVal(new Rect(0,0,scwidth,scheight),TouchPosition.TopLeft);
	}
	
	public void Aim (Vector2 direction)
	{
		mouseDirection = direction;
		// Outside the editor, the slider value replaces both sensitivities on every call, so the
		// values set in Start apply only in the editor.
		if (!Application.isEditor)
			sensitivityX = sliderObj.GetComponent<UnityEngine.UI.Slider> ().value;
		rotationX += mouseDirection.x * sensitivityX;
		rotationX = Mathf.Clamp (rotationX, minimumX, maximumX);

		if (!Application.isEditor)
			sensitivityY = sliderObj.GetComponent<UnityEngine.UI.Slider> ().value;
		rotationY += mouseDirection.y * sensitivityY;
		rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
		transform.localEulerAngles = new Vector3 (-rotationY, rotationX, 0);

	}

	void Update ()
	{
		Vector2 drag = touchAim.OnDragDirection (true);
		
		Aim (new Vector2 (drag.x,-drag.y)*TouchSensMult);
		
		
	}

	void OnGUI(){
		touchAim.Draw();
	}
}
