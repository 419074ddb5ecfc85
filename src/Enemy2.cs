/*
 * Works like the Enemy1 script, but with a second spawn set per level and a key instead of a
 * dollar as the drop. Start picks the spawn point and patrol area from the saved "Levelnumber".
 * Update starts the fail sequence when the player's health reaches zero, and polls the enemy until
 * it is defeated. The defeat places the key near the enemy and shows the instruction for 2.5
 * seconds. Collecting the key turns on activekey and sets the public static isgetkey flag.
 */
using Invector;
using Invector.CharacterController;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Enemy2 : MonoBehaviour {
    public v_AIController enemy;
    public vCharacter chr;
    public AudioSource collectsound;
    public GameObject levelfailpanel , instruction;
    /// <summary>
    /// activekey is enabled when the key is picked up, and key is the dropped pickup itself.
    /// </summary>
    public GameObject activekey, key;
    public GameObject lvl_1_pos2, lvl_2_pos2, lvl_3_pos2, lvl_4_pos2, lvl_5_pos2, lvl_6_pos2, lvl_7_pos2, lvl_8_pos2;
    Vector3 key_position;
    public vWaypointArea lvl1waypoint2, lvl2waypoint2, lvl3waypoint2, lvl4waypoint, lvl5waypoint1, lvl6waypoint, lvl7waypoint1, lvl8waypoint1;

    public GameObject uicanves, thirdcamera, cam1, cam2, cam3, cam4, adcanves;

    int count;
    bool chk, isfail;
    public static bool isdefeated;


    /// <summary>
    /// Set to true on pickup; this class never resets it, and as a static it keeps its value beyond
    /// this object's lifetime.
    /// </summary>
    public static bool isgetkey = false;
	// Use this for initialization
	void Start () {
        chk = false;
        key.SetActive(false);
        // The level sets match Enemy1's, so at most one branch runs; each branch uses that level's
        // pos2 spawn object.
        if (PlayerPrefs.GetInt("Levelnumber") == 1 || PlayerPrefs.GetInt("Levelnumber") == 9)
        {
            enemy.transform.localPosition = lvl_1_pos2.transform.localPosition;
            enemy.pathArea = lvl1waypoint2;
        }
        if (PlayerPrefs.GetInt("Levelnumber") == 2 || PlayerPrefs.GetInt("Levelnumber") == 10)
        {
            enemy.transform.localPosition = lvl_2_pos2.transform.localPosition;
            enemy.pathArea = lvl2waypoint2;
        }
        if (PlayerPrefs.GetInt("Levelnumber") == 3 || PlayerPrefs.GetInt("Levelnumber") == 11)
        {
            enemy.transform.localPosition = lvl_3_pos2.transform.localPosition;
            enemy.pathArea = lvl3waypoint2;
        }
        if (PlayerPrefs.GetInt("Levelnumber") == 4 || PlayerPrefs.GetInt("Levelnumber") == 12 || PlayerPrefs.GetInt("Levelnumber") == 19)
        {
            enemy.transform.localPosition = lvl_4_pos2.transform.localPosition;
            enemy.pathArea = lvl4waypoint;
        }
        if (PlayerPrefs.GetInt("Levelnumber") == 5 || PlayerPrefs.GetInt("Levelnumber") == 13 || PlayerPrefs.GetInt("Levelnumber") == 17)
        {
            enemy.transform.localPosition = lvl_5_pos2.transform.localPosition;
            enemy.pathArea = lvl5waypoint1;
        }
        if (PlayerPrefs.GetInt("Levelnumber") == 6 || PlayerPrefs.GetInt("Levelnumber") == 14 || PlayerPrefs.GetInt("Levelnumber") == 20)
        {
            enemy.transform.localPosition = lvl_8_pos2.transform.localPosition;
            enemy.pathArea = lvl8waypoint1;
        }
        if (PlayerPrefs.GetInt("Levelnumber") == 7 || PlayerPrefs.GetInt("Levelnumber") == 15)
        {
            enemy.transform.localPosition = lvl_7_pos2.transform.localPosition;
            enemy.pathArea = lvl7waypoint1;
        }
        if (PlayerPrefs.GetInt("Levelnumber") == 8 || PlayerPrefs.GetInt("Levelnumber") == 16 || PlayerPrefs.GetInt("Levelnumber") == 18)
        {
            enemy.transform.localPosition = lvl_6_pos2.transform.localPosition;
            enemy.pathArea = lvl6waypoint;
        }
        // isdefeated is static and shared by every Enemy2 across scene loads, so it is reset here to
        // allow the key drop again after a reload.
        isdefeated = false;
	}
	
	// Update is called once per frame
	void Update () {
        // The player's death starts the fail coroutine once.
        if (chr.currentHealth <= 0 && !isfail)
        {
            isfail = true;
            StartCoroutine("OnFail");
        }
        if(!chk)
        CheckDefeat();
	}

    IEnumerator OnFail()
    {
        // After 2.5 scaled seconds, the game UI and cameras go off and the fail panel and ad
        // canvas come on. Time is then slowed to 1/10000 and audio is paused.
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
        // Only one key is dropped across all Enemy2 instances, because isdefeated is static.
        if (enemy.currentHealth <= 0.1f && isdefeated == false)
        {
            key_position = enemy.transform.localPosition;
            chk = true;
            // For example, an enemy at (4, 0, 2) puts the key at (5, 0.8, 2.5). Both positions are
            // local, so they must share a parent for the key to appear beside the enemy.
            key.transform.localPosition = new Vector3(key_position.x + 1f, key_position.y + 0.8f, key_position.z + 0.5f);
            key.SetActive(true);
            // The index and instruction are set directly here, so showkey only has to hide the
            // instruction after 2.5 seconds.
            AnimatedText.stringIndex = 1;
            instruction.SetActive(true);
            StartCoroutine("showkey");
            isdefeated = true;
        }
    }

    IEnumerator showkey()
    {
        yield return new WaitForSeconds(2.5f);
        instruction.SetActive(false);
    }
    void OnTriggerEnter(Collider col)
    {
        // Only the tag is compared; the pickup hides the dropped key and turns on activekey in its
        // place.
        if (col.gameObject.tag == "key")
        {
            collectsound.Play();
            activekey.SetActive(true);
            key.SetActive(false);
            isgetkey = true;
        }
    }

}
