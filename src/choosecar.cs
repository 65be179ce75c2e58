/*
 * Lets the player pick one of two vehicles, shown by toggling car[0] and car[1], and stores the
 * choice as UserTruck 0 or 1 in PlayerPrefs. Selecting the second vehicle shows LockAlert unless
 * UnlockTruck_2 is 1. Lestgo loads the chooselevel scene only when the selected vehicle is
 * unlocked.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

public class choosecar : MonoBehaviour
{
    /// <summary>
    /// Needs at least two entries; only indices 0 and 1 are used.
    /// </summary>
    public GameObject[] car;
    public Canvas LockAlert;
    public Button LockImg;

    // Use this for initialization
    void Start()
    {
        PlayerPrefs.SetInt("UserTruck", 0);
        car[0].SetActive(true);
        car[1].SetActive(false);
        LockAlert.enabled = false;
    }

    void BTSound()
    {
        // The click sound plays only when sound1 is 0, which is also what GetInt returns when the
        // key is unset.
        int sound1 = PlayerPrefs.GetInt("sound1");

        if (sound1 == 0)
        {
            GameObject.Find("forSound").GetComponent<BGSound>().BTEffect();
        }
    }

    /// <summary>
    /// With two vehicles, next and Previous behave the same: each swaps the shown vehicle.
    /// </summary>
    public void next()
    {
        BTSound();
        if (car[0].activeSelf)
        {
            car[0].SetActive(false);
            car[1].SetActive(true);
            PlayerPrefs.SetInt("UserTruck", 1);

            if (PlayerPrefs.GetInt("UnlockTruck_2") == 1)
            {
                LockAlert.enabled = false;
            }
            else
            {
                LockAlert.enabled = true;
            }
        }
        else if (car[1].activeSelf)
        {
            car[1].SetActive(false);
            car[0].SetActive(true);
            PlayerPrefs.SetInt("UserTruck", 0);

            LockAlert.enabled = false;
        }
    }

    public void Previous()
    {
        BTSound();

        if (car[0].activeSelf)
        {
            car[0].SetActive(false);
            car[1].SetActive(true);
            PlayerPrefs.SetInt("UserTruck", 1);

            if (PlayerPrefs.GetInt("UnlockTruck_2") == 1)
            {
                LockAlert.enabled = false;
            }
            else
            {
                LockAlert.enabled = true;
            }
        }
        else if (car[1].activeSelf)
        {
            car[1].SetActive(false);
            car[0].SetActive(true);
            PlayerPrefs.SetInt("UserTruck", 0);

            LockAlert.enabled = false;
        }
    }

    public void LockClick()
    {
        PlayerPrefs.SetInt("ChooseTruck", 1);
        GameObject.Find("Add").GetComponent<GoogleMobileAdsDemoScript>().showIV();
        LockImg.interactable = false;
        // Keeps the lock button disabled for two seconds so repeated taps do not call showIV
        // again.
        StartCoroutine("DisableLock");
    }

    private IEnumerator DisableLock()
    {
        yield return new WaitForSeconds(2f);
        LockImg.interactable = true;
        StopCoroutine("DisableLock");
    }

    public void Lestgo()
    {
        PlayerPrefs.SetInt("ChooseTruck", 12345);
        BTSound();

        // With the second vehicle locked nothing happens; the first vehicle always proceeds.
        if (PlayerPrefs.GetInt("UserTruck") == 1)
        {
            if (PlayerPrefs.GetInt("UnlockTruck_2") == 1)
            {
                Application.LoadLevel("chooselevel");
            }
            else { }
        }
        else
        {
            Application.LoadLevel("chooselevel");
        }
    }

    public void BackScene()
    {
        PlayerPrefs.SetInt("ChooseTruck", 12345);
        BTSound();
        Application.LoadLevel("Splash");
    }
}
