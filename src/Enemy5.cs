/*
 * Watches a fifth enemy that is moved only on levels 5, 13 and 17 and drops nothing when defeated.
 * Update starts the shared delayed fail sequence when the player's health is at or below 0.1. It
 * also polls the enemy until its health reaches zero, then sets the static isdefeated, which Start
 * clears on each load.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Invector;
using Invector.CharacterController;

public class Enemy5 : MonoBehaviour {
    public v_AIController enemy;
    public vCharacter chr;
    public GameObject levelfailpanel;
    public GameObject key;
    public GameObject dollar;
    public GameObject lvl_5_pos3;
    public vWaypointArea lvl5waypoint;

    public GameObject uicanves, thirdcamera, cam1, cam2, cam3, cam4, adcanves;

    int count;
    bool chk, isfail;
    public static bool isdefeated;


    public static bool isgetkey = false;
    // Use this for initialization
    void Start ()
    {
        chk = false;
        // On any other level, the enemy keeps the position it has in the scene.
        if (PlayerPrefs.GetInt("Levelnumber") == 5 || PlayerPrefs.GetInt("Levelnumber") == 13 || PlayerPrefs.GetInt("Levelnumber") == 17)
        {
            enemy.transform.localPosition = lvl_5_pos3.transform.localPosition;
        }
        isdefeated = false;
    }
	
	// Update is called once per frame
	void Update () {
        // Unlike the other enemy scripts, this one counts the player as dead at 0.1 health or
        // below, and it starts the fail coroutine once.
        if (chr.currentHealth <= 0.1f && !isfail)
        {
            isfail = true;
            StartCoroutine("OnFail");
        }
        if (!chk)
            CheckDefeat();
	}

    IEnumerator OnFail()
    {                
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
        // Time is slowed to 1/10000 and all audio is paused, leaving the game nearly frozen behind
        // the fail panel.
        Time.timeScale = 0.0001f;
        AudioListener.pause = true;
    }

    void CheckDefeat()
    {
        // Defeat here needs health at zero or below, stricter than the 0.1 the other enemy scripts
        // use; chk then stops the polling.
        if (enemy.currentHealth <= 0f)
        {
            chk = true;
            isdefeated = true;
        }
    }
}
