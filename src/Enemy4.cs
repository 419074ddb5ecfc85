/*
 * Places a fourth enemy on levels 2, 5 and 7 and their paired levels, and leaves a dollar where it
 * falls. Update follows the shared pattern: a one-time delayed fail sequence when the player's
 * health reaches zero, and polling of the enemy's health until the first Enemy4 defeat. The static
 * isdefeated guards that defeat, and Start resets it. Unlike Enemy1 and Enemy3, the defeat here
 * shows no instruction text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Invector;
using Invector.CharacterController;

public class Enemy4 : MonoBehaviour {
    public v_AIController enemy;
    public vCharacter chr;
    public GameObject levelfailpanel;
    public GameObject activekey;
    public AudioSource collectsound;

    public GameObject dollar, lvl_2_pos4, lvl_5_pos2, lvl_7_pos4, lvl_8_pos4;
    Vector3 dollar_position;
    public vWaypointArea lvl2waypoint, lvl5waypoint, lvl7waypoint2;

    public GameObject uicanves, thirdcamera, cam1, cam2, cam3, cam4, adcanves;

    int count;
    bool chk, isfail;
    /// <summary>
    /// Static, so only the first Enemy4 to fall in a scene load drops the dollar.
    /// </summary>
    public static bool isdefeated;


    public static bool isgetkey = false;
    // Use this for initialization
    void Start () {
        chk = false;
        dollar.SetActive(false);
        if (PlayerPrefs.GetInt("Levelnumber") == 2 || PlayerPrefs.GetInt("Levelnumber") == 10)
        {
            enemy.transform.localPosition = lvl_2_pos4.transform.localPosition;
            enemy.pathArea = lvl2waypoint;
        }
        if (PlayerPrefs.GetInt("Levelnumber") == 5 || PlayerPrefs.GetInt("Levelnumber") == 13 || PlayerPrefs.GetInt("Levelnumber") == 17)
        {
            enemy.transform.localPosition = lvl_5_pos2.transform.localPosition;
            enemy.pathArea = lvl5waypoint;
        }
        if (PlayerPrefs.GetInt("Levelnumber") == 7 || PlayerPrefs.GetInt("Levelnumber") == 15)
        {
            enemy.transform.localPosition = lvl_7_pos4.transform.localPosition;
            enemy.pathArea = lvl7waypoint2;
        }
        // Only level 6 itself, not 14 or 20, moves the enemy here, and no patrol area is assigned,
        // so the enemy keeps the one set in the scene.
        if (PlayerPrefs.GetInt("Levelnumber") == 6)
        {
            enemy.transform.localPosition = lvl_8_pos4.transform.localPosition;
        }
        isdefeated = false;
	}
	
	// Update is called once per frame
	void Update () {
        // The fail coroutine starts once when the player is dead.
        if (chr.currentHealth <= 0 && !isfail)
        {
            isfail = true;
            StartCoroutine("OnFail");
        }
        if (!chk)
            CheckDefeat();
	}

    IEnumerator OnFail()
    {               
        // The 2.5 second wait uses scaled time, so the fail UI appears only after that much game
        // time has passed.
        yield return new WaitForSeconds(2.5f);
        uicanves.SetActive(false);
        adcanves.SetActive(true);
        thirdcamera.SetActive(false);
        cam1.SetActive(false);
        cam2.SetActive(false);
        cam3.SetActive(false);
        cam4.SetActive(false);
        levelfailpanel.SetActive(true);
        GoogleMobileAdsDemoScript.instance.Losser();
        Time.timeScale = 0.0001f;
        AudioListener.pause = true;
    }

    void CheckDefeat()
    {
        if (enemy.currentHealth <= 0.1f && isdefeated == false)
        {
            dollar_position = enemy.transform.localPosition;
            // For example, an enemy at local (3, 1, -2) drops the dollar at (5.5, 1.8, -1).
            dollar.transform.localPosition = new Vector3(dollar_position.x + 2.5f, dollar_position.y + 0.8f, dollar_position.z + 1f);
            chk = true;
            dollar.SetActive(true);
            isdefeated = true;
        }
    }

    void OnTriggerEnter(Collider col)
    {
        // Only the tag is checked, so any collider tagged "dollar" that enters this trigger hides
        // this script's dollar object and raises the player's health.
        if (col.gameObject.tag == "dollar")
        {
            collectsound.Play();
            dollar.SetActive(false);
            chr.currentHealth = chr.currentHealth + (chr.currentHealth + 25);
        }
    }

    IEnumerator OnWait()
    {
        yield return new WaitForSeconds(3);
        Destroy(enemy.gameObject);
    }
}
