/*
 * Loads the playarea scene in the background while a fill image and percent text count to 100, one
 * step every 0.1 seconds. The scene may activate only when the count reaches 100, about ten
 * seconds in, whatever the real load progress.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class LoadingCanvas : MonoBehaviour 
{
	public Image LevelSCR;
	private AsyncOperation ASY;
	
	
	private float COUNTER;
	public Text countertxt;
	
	// Use this for initialization
	void Start ()
	{
		ASY = Application.LoadLevelAsync("playarea");
		ASY.allowSceneActivation = false;
		StartCoroutine("StartCounter");
	
	}
	IEnumerator StartCounter()
	{
		while(true)
		{
			yield return new WaitForSeconds (0.1f);
			
			COUNTER += 1.0f;
			LevelSCR.fillAmount = COUNTER/100.0f;
			countertxt.text = ""+COUNTER + "%";
			
			if(COUNTER >= 100.0f)
			{
				StopCoroutine("StartCounter");
				ASY.allowSceneActivation = true;
			}
		}
	}
	
	
	
	
	
}
