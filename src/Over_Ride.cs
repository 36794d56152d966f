/*
 * Calls myName on a B held as an A, which B doesn't override, then calls B's own method.
 */
using UnityEngine;

public class Over_Ride : MonoBehaviour {

	// Use this for initialization
	void Start () {

		A obj = new B();
		obj.myName();

		B b = (B)obj;
		b.myName();
		b.myNameKya();

	}
}


public class A{
	
	
	
	public virtual void myName()
	{
		
		Debug.Log("I AM Rowan");
		
		}
	}


public class B : A {


		public void myNameKya()
	{
			Debug.Log("I AM Ellis via new");
		}	
	
	}
