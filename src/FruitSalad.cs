using UnityEngine;

public class FruitSalad : MonoBehaviour {

	// Use this for initialization
	void Start () {

		Child _child = new Child ();
		// Logs the parent message first, then the child one, because of base.fruit().
		_child.fruit ();

}
	
	// Update is called once per frame
	void Update () {
		
	}
}


public class Parent{

	public virtual void fruit()

	{
	
		Debug.Log ("I AM Parent FRUIT");
	}
}

public class Child : Parent {

	public override void fruit()
	{
		base.fruit ();
		Debug.Log ("I AM Child FRUIT");
	
	}
}
