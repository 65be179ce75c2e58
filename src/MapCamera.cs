/*
 * Places a top-down map camera 40 units above the truck picked by the UserTruck index, parented so
 * it follows, and keeps its viewport square each frame.
 */
using UnityEngine;

public class MapCamera : MonoBehaviour {
	public Camera MapCam;
	public float MYX;
	public float MyWidth;
	public float XX;
	public float YY;
	public Transform[] UserCar; 
	
	void Awake () 
	{
		int UT = PlayerPrefs.GetInt("UserTruck");
		transform.parent = UserCar[UT].transform;
		transform.position = new  Vector3(UserCar[UT].transform.position.x,40,UserCar[UT].transform.position.z);
		transform.localRotation = Quaternion.Euler(90,0,0);
	}
	
	
	// Update is called once per frame
	void Update () 
	{
	
		// Height is scaled by the aspect ratio: at 1920x1080 with MyWidth 0.25, height is 0.444,
		// so both sides are 480 pixels.
		float height = (Screen.width*MyWidth)/Screen.height;
			MapCam.rect = new Rect (XX,YY, MyWidth,height);
	}
}
