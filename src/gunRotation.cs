/*
 * Turns the object about the world Y axis at rotationDegreesPerSecond while rotate1 is true and
 * the accumulated turn is below rotationDegreesAmount; totalRotation starts at 10, so with default
 * values it turns only 10 more degrees.
 */
using UnityEngine;

public class gunRotation : MonoBehaviour {
	
	public float rotationDegreesPerSecond = 10f;
	public float rotationDegreesAmount = 20f;
	private float totalRotation = 10f;
	private float degreesPerSecond = 20f;
	public bool rotate1=true;
	
	void Start () 
	{
		// Resets timeScale so motion based on deltaTime is not frozen.
		Time.timeScale=1;
	}
	
	void Update () 
	{
		if(rotate1 && totalRotation < rotationDegreesAmount)
		{
			SwingOpen();
		}
	}
	
	void SwingOpen() 
	{
		float currentYRot = transform.rotation.eulerAngles.y;
		// The rotation is rebuilt from the Y angle alone, so any X or Z tilt is discarded.
		transform.rotation =
			Quaternion.AngleAxis(currentYRot + Time.deltaTime * rotationDegreesPerSecond, Vector3.up);

		totalRotation += Time.deltaTime * rotationDegreesPerSecond;

	}
}
