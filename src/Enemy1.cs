/*
 * Places one AI enemy at a level-specific spawn point and patrol area, watches both the player's
 * and the enemy's health each frame, and reacts to each outcome. Start reads the saved
 * "Levelnumber" preference once to pick the spawn. Update then polls the player's health to start
 * the fail sequence, and polls the enemy's health until the enemy drops a dollar pickup. The
 * static isdefeated flag is shared by every Enemy1 and is cleared in Start, so the drop is allowed
 * again after a scene reload. A collider tagged "dollar" entering this object's trigger plays a
 * sound, hides the dollar and raises the player's health.
 */
using Invector.CharacterController;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Invector;

public class Enemy1 : MonoBehaviour
{
    /// <summary>
    /// The AI enemy that Start moves and gives a patrol area to, and whose health CheckDefeat
    /// polls.
    /// </summary>
    public v_AIController enemy;
    public AudioSource collectsound;
    /// <summary>
    /// The player character: its health starts the fail sequence, and the dollar pickup raises it.
    /// </summary>
    public vCharacter chr;
    public GameObject levelfailpanel, instruction;
    public GameObject key, dollar;
    public GameObject lvl_1_pos1, lvl_2_pos1, lvl_3_pos1, lvl_4_pos1, lvl_5_pos1, lvl_6_pos1, lvl_7_pos1, lvl_8_pos1;
    Vector3 dollar_position;
    public vWaypointArea lvl1waypoint1 ,lvl2waypoint1, lvl3waypoint1, lvl4waypoint, lvl5waypoint1, lvl6waypoint, lvl7waypoint1, lvl8waypoint2;

    public GameObject uicanves, thirdcamera, cam1, cam2, cam3, cam4, adcanves;
    int count;
    /// <summary>
    /// chk ends this instance's defeat polling once the drop happens, and isfail makes sure OnFail
    /// is started only once.
    /// </summary>
    bool chk, isfail;
    float totalhealth, newhealth;

    /// <summary>
    /// Static, so one drop is allowed across all Enemy1 instances; Start resets it because a static
    /// keeps its value through a scene reload.
    /// </summary>
    public static bool isdefeated = false;
    // Use this for initialization
    void Start()
    {
        chk = false;
        // Both pickups stay hidden until the enemy is defeated, and this class never shows the key
        // again.
        key.SetActive(false);
        dollar.SetActive(false);

        // Each level shares its spawn with a later level, for example levels 1 and 9. The level
        // sets do not overlap, so at most one branch runs, and any other number leaves the enemy
        // where the scene placed it.
        if (PlayerPrefs.GetInt("Levelnumber") == 1 ||PlayerPrefs.GetInt("Levelnumber") == 9)
        {
            enemy.transform.localPosition = lvl_1_pos1.transform.localPosition;
            enemy.pathArea = lvl1waypoint1;
        }
        if (PlayerPrefs.GetInt("Levelnumber") == 2 || PlayerPrefs.GetInt("Levelnumber") == 10)
        {
            enemy.transform.localPosition = lvl_2_pos1.transform.localPosition;
            enemy.pathArea = lvl2waypoint1;
        }
        if (PlayerPrefs.GetInt("Levelnumber") == 3  || PlayerPrefs.GetInt("Levelnumber") == 11)
        {
            enemy.transform.localPosition = lvl_3_pos1.transform.localPosition;
            enemy.pathArea = lvl3waypoint1;
        }
        if (PlayerPrefs.GetInt("Levelnumber") == 4 || PlayerPrefs.GetInt("Levelnumber") == 12 || PlayerPrefs.GetInt("Levelnumber") == 19)
        {
            enemy.transform.localPosition = lvl_4_pos1.transform.localPosition;
            enemy.pathArea = lvl4waypoint;
        }
        if (PlayerPrefs.GetInt("Levelnumber") == 5 || PlayerPrefs.GetInt("Levelnumber") == 13 || PlayerPrefs.GetInt("Levelnumber") == 17)
        {
            enemy.transform.localPosition = lvl_5_pos1.transform.localPosition;
            enemy.pathArea = lvl5waypoint1;
        }
        if (PlayerPrefs.GetInt("Levelnumber") == 6 || PlayerPrefs.GetInt("Levelnumber") == 14 || PlayerPrefs.GetInt("Levelnumber") == 20)
        {
            enemy.transform.localPosition = lvl_8_pos1.transform.localPosition;
            enemy.pathArea = lvl8waypoint2;
        }
        if (PlayerPrefs.GetInt("Levelnumber") == 7 || PlayerPrefs.GetInt("Levelnumber") == 15)
        {
            enemy.transform.localPosition = lvl_7_pos1.transform.localPosition;
            enemy.pathArea = lvl7waypoint1;
        }
        if (PlayerPrefs.GetInt("Levelnumber") == 8 || PlayerPrefs.GetInt("Levelnumber") == 16 || PlayerPrefs.GetInt("Levelnumber") == 18)
        {
            enemy.transform.localPosition = lvl_6_pos1.transform.localPosition;
            enemy.pathArea = lvl6waypoint;
        }
        isdefeated = false;
    }

    // Update is called once per frame
    void Update()
    {
        // The first frame the player is dead starts OnFail; isfail keeps later frames from
        // starting it again.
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
        // The fail UI appears 2.5 seconds of scaled time after the player's death is first seen,
        // and then the game UI and every camera are switched off.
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
        // Slows time to 1/10000 instead of stopping it, so scaled waits barely advance: a 2.5
        // second WaitForSeconds would take about 25,000 real seconds. AudioListener.pause then
        // silences all audio.
        Time.timeScale = 0.0001f;
        AudioListener.pause = true;
    }

    void CheckDefeat()
    {
        // A health of 0.1 or lower counts as defeated; chk stops further checks for this instance,
        // and isdefeated allows only one drop across all Enemy1 instances.
        if (enemy.currentHealth <= 0.1f && isdefeated == false)
        {
            dollar_position = enemy.transform.localPosition;
            // Copies the enemy's local coordinates into the dollar's local position and adds an
            // offset. For example, an enemy at (10, 0, 5) gives a dollar at (12.5, 0.8, 6). This
            // lines up only when both objects share the same parent space.
            dollar.transform.localPosition = new Vector3(dollar_position.x + 2.5f, dollar_position.y + 0.8f, dollar_position.z + 1f);
            chk = true;
            dollar.SetActive(true);
            StartCoroutine("showdollar");
            isdefeated = true;
        }
    }

    IEnumerator showdollar()
    {
        // The static index is set before the instruction is enabled, and the instruction is hidden
        // after 2.5 seconds of scaled time.
        AnimatedText.stringIndex = 1;
        instruction.SetActive(true);
        yield return new WaitForSeconds(2.5f);
        instruction.SetActive(false);
    }
    void OnTriggerEnter(Collider col)
    {
        // Compares the tag of whatever enters this object's trigger; only a "dollar" collider
        // plays the sound, hides the dollar object and raises the player's health.
        if (col.gameObject.tag == "dollar")
        {
            collectsound.Play();
            dollar.SetActive(false);
            chr.currentHealth = chr.currentHealth + (chr.currentHealth + 25);
        }
    }
}
