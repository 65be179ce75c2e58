/*
 * Moves and turns the object from the keyboard: W, S, A and D move it along its own axes at one
 * unit per second, and the arrow keys turn it 0.2 degrees per frame.
 */
using UnityEngine;

public class KeyboardMover : MonoBehaviour 
{
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The else-if chain applies only one movement key per frame, W first; turning is checked
		// on its own.
		if (Input.GetKey ("w")) 
		{
			transform.Translate (Vector3.forward * 1.0f * Time.deltaTime);
		}
		else if (Input.GetKey ("s")) 
		{
			transform.Translate (-Vector3.forward * 1.0f *  Time.deltaTime);
		}
		else if (Input.GetKey ("a")) 
		{
			transform.Translate (-Vector3.right * 1.0f * Time.deltaTime);
		}
		else if (Input.GetKey ("d")) 
		{
			transform.Translate (Vector3.right * 1.0f * Time.deltaTime);
		}
		
		if (Input.GetKey ("up")) 
		{
			transform.Rotate (-0.2f,0,0);
		}
		else if (Input.GetKey ("down")) 
		{
			transform.Rotate (0.2f,0,0);
		}
		else if (Input.GetKey ("left")) 
		{
			transform.Rotate (0,-0.2f,0);
		}
		else if (Input.GetKey ("right")) 
		{
			transform.Rotate (0,0.2f,0);
		}
		
		
		
		
	}
}
