/*
 * Spawns a third enemy only on the levels that use it, and drops a dollar when that enemy is
 * defeated. Start matches the saved "Levelnumber" against five level sets; on any other level the
 * enemy keeps its scene position and patrol area. Once the player's health reaches zero, Update
 * starts the same delayed fail sequence as the other enemy scripts. It also polls the enemy until
 * the first defeat among Enemy3 instances, which the static isdefeated tracks. The dollar pickup
 * in OnTriggerEnter plays a sound, hides the dollar and raises the player's health.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Invector;
using Invector.CharacterController;

public class Enemy3 : MonoBehaviour {
    public v_AIController enemy;
    public vCharacter chr;
    public GameObject levelfailpanel ,instruction;
    public GameObject activekey;
    public AudioSource collectsound;

    public GameObject uicanves, thirdcamera, cam1, cam2, cam3, cam4, adcanves;

    public GameObject dollar, lvl2pos3, lvl_5_pos1, lvl_6_pos3, lvl_7_pos3, lvl_8_pos3;
    Vector3 dollar_position;
    public vWaypointArea lvl2waypoint, lvl5waypoint, lvl6waypoint, lvl7waypoint2, lvl8waypoint2;

    int count;
    bool chk, isfail;
    /// <summary>
    /// Static and reset in Start, so the drop can happen once per scene load across all Enemy3
    /// instances.
    /// </summary>
    public static bool isdefeated;


    public static bool isgetkey = false;
	// Use this for initialization
	void Start () {
        chk = false;
        // The dollar stays hidden until CheckDefeat places and shows it.
        dollar.SetActive(false);
        // Levels 2 and 10 share one spawn; levels 1, 3 and 4 and their paired levels have no
        // branch here.
        if (PlayerPrefs.GetInt("Levelnumber") == 2 || PlayerPrefs.GetInt("Levelnumber") == 10)
        {
            enemy.transform.localPosition = lvl2pos3.transform.localPosition;
            enemy.pathArea = lvl2waypoint;
        }
        if (PlayerPrefs.GetInt("Levelnumber") == 5 || PlayerPrefs.GetInt("Levelnumber") == 13 || PlayerPrefs.GetInt("Levelnumber") == 17)
        {
            enemy.transform.localPosition = lvl_5_pos1.transform.localPosition;
            enemy.pathArea = lvl5waypoint;
        }
        if (PlayerPrefs.GetInt("Levelnumber") == 6 || PlayerPrefs.GetInt("Levelnumber") == 14 || PlayerPrefs.GetInt("Levelnumber") == 20)
        {
            enemy.transform.localPosition = lvl_8_pos3.transform.localPosition;
            enemy.pathArea = lvl8waypoint2;
        }
        if (PlayerPrefs.GetInt("Levelnumber") == 7 || PlayerPrefs.GetInt("Levelnumber") == 15)
        {
            enemy.transform.localPosition = lvl_7_pos3.transform.localPosition;
            enemy.pathArea = lvl7waypoint2;
        }
        if (PlayerPrefs.GetInt("Levelnumber") == 8 || PlayerPrefs.GetInt("Levelnumber") == 16 || PlayerPrefs.GetInt("Levelnumber") == 18)
        {
            enemy.transform.localPosition = lvl_6_pos3.transform.localPosition;
            enemy.pathArea = lvl6waypoint;
        }
        isdefeated = false;
	}
	
	// Update is called once per frame
	void Update () {
        // Starts the fail coroutine once when the player's health is zero or lower.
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
        // Health at or below 0.1 counts as defeated. For example, an enemy at (0, 0, 0) drops the
        // dollar at (2.5, 0.8, 1) in local coordinates.
        if (enemy.currentHealth <= 0.1f && isdefeated == false)
        {
            Debug.Log("enemy_2");
            dollar_position = enemy.transform.localPosition;
            dollar.transform.localPosition = new Vector3(dollar_position.x + 2.5f, dollar_position.y + 0.8f, dollar_position.z + 1f);
            chk = true;
            dollar.SetActive(true);
            StartCoroutine("showdollar");
            isdefeated = true;
        }
    }


    IEnumerator showdollar()
    {
        // Shows the instruction for 2.5 seconds of scaled time; if the fail sequence has already
        // slowed time, hiding it is postponed by the same factor.
        AnimatedText.stringIndex = 1;
        instruction.SetActive(true);
        yield return new WaitForSeconds(2.5f);
        instruction.SetActive(false);
    }
    void OnTriggerEnter(Collider col)
    {
        // Only the tag is checked, so any collider tagged "dollar" that enters this trigger counts
        // as the pickup.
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
