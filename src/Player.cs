/*
 * Runs one play session of a level-based jail game. On start it reads the saved level number and
 * sound setting, turns on that level's layout, guards and guard scripts, places the character and
 * starts a countdown. Contacts with tagged trigger colliders then open cell and jail doors, pick
 * up bags and end the level once the static defeat and key flags held by the Enemy classes are
 * met. Every ending runs a coroutine that waits, swaps the gameplay UI and cameras for an ad
 * canvas and a result panel, and sets Time.timeScale near zero; the winning endings also raise the
 * saved level number once. Public handlers pause, resume or load another scene, and they put the
 * time scale back to 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Player : MonoBehaviour {

/// <summary>
/// Scene objects set in the Inspector. LevelSelection turns on the enemy objects, arrest to arrest4
/// and black are the overlays shown by the matching OnArrest coroutines, and uicanves, thirdcamera
/// and adcanves are swapped on every end, pause and resume screen.
/// </summary>
public GameObject Character,enemy1,enemy2,enemy3,enemy4,enemy5,arrest,arrest2,arrest3,arrest4,black,uicanves,thirdcamera,adcanves;
public Animator anim;
/// <summary>
/// Static, so its value outlives this component when OnNext loads another scene; this class only
/// ever sets it to true.
/// </summary>
public static bool isnextclick=false;
public GameObject joystick1,joystick2,attack,change,camera;
	/// <summary>
	/// Played two seconds into each arrest ending.
	/// </summary>
	public AudioSource sorry;
public GameObject[] levels;
	/// <summary>
	/// Door animators driven through their "open" bool. OnTriggerEnter picks one from the saved
	/// level number, and several level numbers share each animator.
	/// </summary>
	public Animator doorcell1,jaildoor1,doorcell2,jaildoor2,doorcell3,lvl4celldoor,lvl4jaildoor,lvl5celldoor,lvl5jaildoor,lvl6celldoor,lvl7jaildoor,lvl7celldoor,lvl8celldoor,lvl8jaildoor;
/// <summary>
/// handbag is shown in place of the level's bag object when that bag is taken.
/// </summary>
public GameObject alertsiren,bag2,bag3,bag5,bag6,bag7,bag8,handbag,stick;
public GameObject control,levelcompletepanel,pausepanel,levelfailpanel,instructions;
/// <summary>
/// Set when a bag is taken on levels 2/10 and 3/11; the jail branches for levels 3/11 and 7/15
/// require it and clear it again.
/// </summary>
private bool isbag;
/// <summary>
/// Once true, Update stops the countdown and hides the clock. Only Start sets it back to false.
/// </summary>
private bool timestopped;
private int winlayer,doorlayer;
	public Text timing;
	/// <summary>
	/// Seconds left on the level clock. LevelSelection seeds it, for example with 120 on level 1,
	/// and Update lowers it each frame.
	/// </summary>
	private float timer;
	private int minutes;
	private int seconds;
	/// <summary>
	/// Guards the level increment, so the saved level number rises at most once per loaded scene
	/// whichever end coroutine finishes. It starts false on each new instance.
	/// </summary>
	bool winC;
	/// <summary>
	/// Extra cameras that are switched off on every end screen together with thirdcamera.
	/// </summary>
	public GameObject cam1,cam2,cam3,cam4;
	// Use this for initialization
	void Start () 
	{
		// A saved "sound" of 1 unpauses the global audio listener and 0 pauses it; any other value
		// leaves AudioListener.pause as it was.
		if(PlayerPrefs.GetInt("sound")==1)
		{
			AudioListener.pause=false;
		}
		else if(PlayerPrefs.GetInt("sound")==0)
		{
			AudioListener.pause=true;
		}

		control.SetActive(true);
		isbag=false;
		timestopped=false;
		// Puts back normal speed, since the pause and end screens leave the global time scale at
		// 0.0001.
		Time.timeScale=1;
		instructions.SetActive(true);
		// Must run here, before the first Update, because it sets timer. If no level number
		// matches, no layout is activated and timer stays 0, so the countdown goes negative and
		// the timer>0 check in Update never starts OnFail.
		LevelSelection();
	}
	public void OnOk()
	{
		instructions.SetActive(false);
		// Only the Image components of the on-screen controls are enabled here; their GameObjects
		// are not activated.
		joystick1.GetComponent<Image>().enabled=true;
		joystick2.GetComponent<Image>().enabled=true;
		camera.GetComponent<Image>().enabled=true;
		attack.GetComponent<Image>().enabled=true;
		change.GetComponent<Image>().enabled=true;
	}
	void Update()
	{

		if(timestopped==false)
		{

			// The countdown only runs while timestopped is false. Any arrest or win path sets it
			// true, which freezes the clock and hides the text below.
			timer-=Time.deltaTime;
			// Worked example: timer 125.7 gives minutes (int)(125.7/60)=2 and seconds
			// (int)(125.7%60)=5, shown as "02:05".
			minutes=(int)(timer/60);
			seconds=(int)(timer%60);
			timing.text= minutes.ToString("00") + ":" + seconds.ToString("00");

			// The fail ending starts only in the last second, while the clock is still positive.
			// It is started by name, so the string must match the OnFail method.
			if(timer<1 && timer>0)
			{
				StartCoroutine("OnFail");
			}

		}
		if(timestopped==true)
		{
			// Hides the clock text once any ending has stopped the timer.
			timing.gameObject.SetActive(false);
		}

	}
	/// <summary>
	/// Handles each gameplay trigger by the other collider's tag. Each tag test is a separate if,
	/// and inside them the saved level number picks the door, bag or ending that applies; levels 9
	/// to 20 reuse the rules of levels 1 to 8.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag=="cctv")
		{
			// Entering a camera zone turns the siren sound on. Several jail branches below turn it
			// off again.
			alertsiren.GetComponent<AudioSource>().enabled=true;
		}
		if(col.gameObject.tag=="door_cube")
		{
			// Each cell door serves a fixed group of level numbers, for example lvl5celldoor for
			// 5, 13 and 17, matching the layouts LevelSelection loads for those numbers.
			if(PlayerPrefs.GetInt("Levelnumber")==1 || PlayerPrefs.GetInt("Levelnumber")==9)
			{
				//open the first door 
				doorcell1.SetBool("open",true);

			}
			else if(PlayerPrefs.GetInt("Levelnumber")==2 || PlayerPrefs.GetInt("Levelnumber")==10)
			{
				//open the second door
				doorcell2.SetBool("open",true);

			}
			else if(PlayerPrefs.GetInt("Levelnumber")==3 || PlayerPrefs.GetInt("Levelnumber")==11)
			{
				//open the third door
				doorcell3.SetBool("open",true);
			}
			else if(PlayerPrefs.GetInt("Levelnumber")==4 || PlayerPrefs.GetInt("Levelnumber")==12 || PlayerPrefs.GetInt("Levelnumber")==19)
			{
				//open the fourth door
				lvl4celldoor.SetBool("open",true);
			}

			else if(PlayerPrefs.GetInt("Levelnumber")==5 || PlayerPrefs.GetInt("Levelnumber")==13 || PlayerPrefs.GetInt("Levelnumber")==17)
			{
				lvl5celldoor.SetBool("open",true);//open the fifth door

			}
			else if(PlayerPrefs.GetInt("Levelnumber")==6 || PlayerPrefs.GetInt("Levelnumber")==14 || PlayerPrefs.GetInt("Levelnumber")==20)
			{
				lvl6celldoor.SetBool("open",true);//open the sixth door
				
			}
			else if(PlayerPrefs.GetInt("Levelnumber")==7 || PlayerPrefs.GetInt("Levelnumber")==15)
			{
				lvl7celldoor.SetBool("open",true);//open the seventh door
				
			}
			else if(PlayerPrefs.GetInt("Levelnumber")==8 || PlayerPrefs.GetInt("Levelnumber")==16 || PlayerPrefs.GetInt("Levelnumber")==18)
			{
				lvl8celldoor.SetBool("open",true);//open the eigth door

			}

		}
		if(col.gameObject.tag=="jaildoor")
		{
			if(PlayerPrefs.GetInt("Levelnumber")==1 || PlayerPrefs.GetInt("Levelnumber")==9)
			{
				// The jail opens only when Enemy2 holds the key and both guards' isdefeated flags are
				// true. All three flags are cleared afterwards, so a second trigger entry cannot
				// reopen it without meeting them again.
				if(Enemy2.isgetkey==true && Enemy1.isdefeated==true && Enemy2.isdefeated==true)
				{
					//open the first jail
					jaildoor1.SetBool("open",true);
					Enemy2.isgetkey=false;
					Enemy1.isdefeated=false;
					Enemy2.isdefeated=false;
					alertsiren.GetComponent<AudioSource>().enabled=false;
				}
			}
			else if(PlayerPrefs.GetInt("Levelnumber")==2 || PlayerPrefs.GetInt("Levelnumber")==10)
			{
				// Levels 2 and 10 need only the key. No defeat flags are checked and the siren is
				// left as it is.
				if(Enemy2.isgetkey==true)
				{
					//open the second jail
					jaildoor2.SetBool("open",true);
					Enemy2.isgetkey=false;
				}
			}
			else if(PlayerPrefs.GetInt("Levelnumber")==3 || PlayerPrefs.GetInt("Levelnumber")==11)
			{
				// On levels 3 and 11 the bag taken under the "bag" tag is needed along with the
				// key, and both are used up when the jail opens.
				if(Enemy2.isgetkey==true && isbag==true)
				{
					//open the third jail
					jaildoor2.SetBool("open",true);
					Enemy2.isgetkey=false;
					isbag=false;
					alertsiren.GetComponent<AudioSource>().enabled=false;

				}
			}
			else if(PlayerPrefs.GetInt("Levelnumber")==4 || PlayerPrefs.GetInt("Levelnumber")==12 || PlayerPrefs.GetInt("Levelnumber")==19)
			{
				if(Enemy2.isgetkey==true && Enemy1.isdefeated==true && Enemy2.isdefeated==true)
				{
					lvl4jaildoor.SetBool("open",true);//open the fourth jail
					Enemy2.isgetkey=false;
					Enemy1.isdefeated=false;
					Enemy2.isdefeated=false;
					alertsiren.GetComponent<AudioSource>().enabled=false;

				}
			}
			else if(PlayerPrefs.GetInt("Levelnumber")==5 || PlayerPrefs.GetInt("Levelnumber")==13 || PlayerPrefs.GetInt("Levelnumber")==17)
			{
				if(Enemy2.isgetkey==true && Enemy1.isdefeated==true && Enemy2.isdefeated==true)
				{
					lvl5jaildoor.SetBool("open",true);//open the fifth jail
					Enemy2.isgetkey=false;
					Enemy1.isdefeated=false;
					Enemy2.isdefeated=false;
					alertsiren.GetComponent<AudioSource>().enabled=false;

				}
			}
			else if(PlayerPrefs.GetInt("Levelnumber")==7 || PlayerPrefs.GetInt("Levelnumber")==15)
			{
				if(Enemy2.isgetkey==true && isbag==true)
				{
					lvl7jaildoor.SetBool("open",true);//open the seventh jail
					Enemy2.isgetkey=false;
					isbag=false;
					alertsiren.GetComponent<AudioSource>().enabled=false;
					
				}
			}
			else if(PlayerPrefs.GetInt("Levelnumber")==6 || PlayerPrefs.GetInt("Levelnumber")==14 || PlayerPrefs.GetInt("Levelnumber")==20 ||  PlayerPrefs.GetInt("Levelnumber")==16 || PlayerPrefs.GetInt("Levelnumber")==18)
			{
				// Levels 6, 14, 16, 18 and 20 share this jail animator. It needs the key plus
				// Enemy2's defeat flag, and both are cleared when the jail opens.
				if(Enemy2.isgetkey==true && Enemy2.isdefeated==true)
				{
					lvl8jaildoor.SetBool("open",true);//open the eigth jail
					Enemy2.isgetkey=false;
					alertsiren.GetComponent<AudioSource>().enabled=false;
					Enemy2.isdefeated=false;
				}
			}

		}
		if(col.gameObject.tag=="free")
		{
			// On levels 1 and 9, reaching the "free" zone closes the jail again, stops the clock and
			// starts the win sequence.
			if(PlayerPrefs.GetInt("Levelnumber")==1 || PlayerPrefs.GetInt("Levelnumber")==9)
			{
				jaildoor1.SetBool("open",false);
				timestopped=true;
				StartCoroutine("OnComplete");
			}

		// A separate test rather than an else. Levels 3, 4, 11, 12 and 19 end through OnArrest3
		// when the free zone is reached, and this set does not overlap levels 1 and 9.
		if(PlayerPrefs.GetInt("Levelnumber")==3 || PlayerPrefs.GetInt("Levelnumber")==4 || PlayerPrefs.GetInt("Levelnumber")==11 || PlayerPrefs.GetInt("Levelnumber")==12  || PlayerPrefs.GetInt("Levelnumber")==19)
		{
			// timestopped is set before the coroutine starts, so the clock stays frozen during its
			// ten-second delay and Update cannot start OnFail.
			timestopped=true;
			 StartCoroutine("OnArrest3");
		}
		}

		if(col.gameObject.tag=="bag")
		{
			if(PlayerPrefs.GetInt("Levelnumber")==2 || PlayerPrefs.GetInt("Levelnumber")==10)
			{
				// The bag on levels 2 and 10 can only be taken once all four guards' isdefeated flags
				// are set. Taking it ends the level through OnArrest.
				if(Enemy1.isdefeated==true && Enemy2.isdefeated==true && Enemy3.isdefeated==true && Enemy4.isdefeated==true)
				{
					bag2.SetActive(false);
					handbag.SetActive(true);
					isbag=true;
					timestopped=true;
					StartCoroutine("OnArrest");
					Enemy1.isdefeated=false;
					Enemy2.isdefeated=false;
					Enemy3.isdefeated=false;
					Enemy4.isdefeated=false;
				}
			}
			// Levels 3 and 11 take the bag without any guard check and do not end the level; isbag
			// then unlocks the jail branch for these levels.
			if(PlayerPrefs.GetInt("Levelnumber")==3 || PlayerPrefs.GetInt("Levelnumber")==11)
			{
				bag3.SetActive(false);
				handbag.SetActive(true);
				isbag=true;
			}
			// On levels 5, 13 and 17 the bag ends the level once Enemy5 is defeated. Enemy5's flag
			// is not cleared here.
			if(PlayerPrefs.GetInt("Levelnumber")==5 || PlayerPrefs.GetInt("Levelnumber")==13 || PlayerPrefs.GetInt("Levelnumber")==17)
			{
				if(Enemy5.isdefeated==true)
				{
					timestopped=true;
					StartCoroutine("OnArrest2");
				}
			}
			// Levels 6, 14 and 20 test guards 1, 3 and 4, then clear those three flags after
			// starting the ending.
			if(PlayerPrefs.GetInt("Levelnumber")==6 || PlayerPrefs.GetInt("Levelnumber")==14 || PlayerPrefs.GetInt("Levelnumber")==20)
			{
				if(Enemy1.isdefeated==true && Enemy3.isdefeated==true && Enemy4.isdefeated==true)
				{
					timestopped=true;
					StartCoroutine("OnArrest");
					Enemy1.isdefeated=false;
					Enemy3.isdefeated=false;
					Enemy4.isdefeated=false;
				}
			}
			if(PlayerPrefs.GetInt("Levelnumber")==7 || PlayerPrefs.GetInt("Levelnumber")==15)
			{
				if(Enemy1.isdefeated==true && Enemy2.isdefeated==true && Enemy3.isdefeated==true && Enemy4.isdefeated==true)
				{
					// Only this ending pauses global audio before its coroutine starts.
					AudioListener.pause=true;
					timestopped=true;
					StartCoroutine("OnArrest4");
					Enemy1.isdefeated=false;
					Enemy2.isdefeated=false;
					Enemy3.isdefeated=false;
					Enemy4.isdefeated=false;
				}
			}
			// Levels 8, 16 and 18 end through OnArrest3 once guards 1, 2 and 3 are defeated.
			if(PlayerPrefs.GetInt("Levelnumber")==8 || PlayerPrefs.GetInt("Levelnumber")==16 || PlayerPrefs.GetInt("Levelnumber")==18)
			{
				if(Enemy1.isdefeated==true && Enemy2.isdefeated==true && Enemy3.isdefeated==true)
				{
					timestopped=true;
					StartCoroutine("OnArrest3");
					Enemy1.isdefeated=false;
					Enemy2.isdefeated=false;
					Enemy4.isdefeated=false;
				}
			}
		}
	}

	/// <summary>
	/// Arrest ending used by the bag on levels 2/10 and 6/14/20. It shows black and arrest, plays
	/// sorry after 2 s, and 8 s later replaces the gameplay UI and cameras with the ad canvas and
	/// the level-complete panel. OnArrest2 to OnArrest4 repeat these steps with only the overlay
	/// object changed.
	/// </summary>
	IEnumerator OnArrest()
	{
		black.SetActive(true);
		arrest.SetActive(true);
		// WaitForSeconds counts scaled time, so these delays last their stated length only because
		// the time scale is still 1; the freeze comes at the very end.
		yield return new WaitForSeconds(2f);
		sorry.Play();
		yield return new WaitForSeconds(8);
		// Every end screen hides uicanves, thirdcamera and cam1 to cam4 and shows adcanves;
		// OnPause hides only uicanves and thirdcamera.
		uicanves.SetActive(false);
		adcanves.SetActive(true);
		thirdcamera.SetActive(false);
		cam1.SetActive(false);
		cam2.SetActive(false);
		cam3.SetActive(false);
		cam4.SetActive(false);
		levelcompletepanel.SetActive(true);
		// Calls Winner on the shared ad script instance, as every result and pause panel here
		// does.
		GoogleMobileAdsDemoScript.instance.Winner();
		// Raises the saved level by one while it is 19 or below. Level 19 becomes 20, while 20
		// stays 20, so the last level repeats.
		if(PlayerPrefs.GetInt("Levelnumber")<=19)
		{
			if(winC==false)
			{
				PlayerPrefs.SetInt("Levelnumber", PlayerPrefs.GetInt("Levelnumber")+1);
				winC=true;
			}

		}
		// A near-zero time scale stops play. The scene-loading handlers and OnResume set it back
		// to 1.
		Time.timeScale=0.0001f;
	}
	/// <summary>
	/// Same sequence as OnArrest but with arrest2, used by the bag ending on levels 5, 13 and 17.
	/// </summary>
	IEnumerator OnArrest2()
	{
		black.SetActive(true);
		arrest2.SetActive(true);
		yield return new WaitForSeconds(2f);
		sorry.Play();
		yield return new WaitForSeconds(8);
		uicanves.SetActive(false);
		adcanves.SetActive(true);
		thirdcamera.SetActive(false);
		cam1.SetActive(false);
		cam2.SetActive(false);
		cam3.SetActive(false);
		cam4.SetActive(false);
		levelcompletepanel.SetActive(true);
		GoogleMobileAdsDemoScript.instance.Winner();
		if(PlayerPrefs.GetInt("Levelnumber")<=19)
		{
			if(winC==false)
			{
				PlayerPrefs.SetInt("Levelnumber", PlayerPrefs.GetInt("Levelnumber")+1);
				winC=true;
			}

		}
		Time.timeScale=0.0001f;
	}
	/// <summary>
	/// Same sequence with arrest3, reached from the free zone on levels 3, 4, 11, 12 and 19 and
	/// from the bag on levels 8, 16 and 18.
	/// </summary>
	IEnumerator OnArrest3()
	{
		black.SetActive(true);
		arrest3.SetActive(true);
		yield return new WaitForSeconds(2f);
		sorry.Play();
		yield return new WaitForSeconds(8);
		uicanves.SetActive(false);
		adcanves.SetActive(true);
		thirdcamera.SetActive(false);
		cam1.SetActive(false);
		cam2.SetActive(false);
		cam3.SetActive(false);
		cam4.SetActive(false);
		levelcompletepanel.SetActive(true);
		GoogleMobileAdsDemoScript.instance.Winner();
		if(PlayerPrefs.GetInt("Levelnumber")<=19)
		{
			if(winC==false)
			{
				PlayerPrefs.SetInt("Levelnumber", PlayerPrefs.GetInt("Levelnumber")+1);
				winC=true;
			}

		}
		Time.timeScale=0.0001f;

	}
	/// <summary>
	/// Same sequence with arrest4, used only by the bag ending on levels 7 and 15.
	/// </summary>
	IEnumerator OnArrest4()
	{
		black.SetActive(true);
		arrest4.SetActive(true);
		yield return new WaitForSeconds(2f);

		sorry.Play();
		yield return new WaitForSeconds(8);
		uicanves.SetActive(false);
		adcanves.SetActive(true);
		thirdcamera.SetActive(false);
		cam1.SetActive(false);
		cam2.SetActive(false);
		cam3.SetActive(false);
		cam4.SetActive(false);
		levelcompletepanel.SetActive(true);
		GoogleMobileAdsDemoScript.instance.Winner();
		if(PlayerPrefs.GetInt("Levelnumber")<=19)
		{
			if(winC==false)
			{
				PlayerPrefs.SetInt("Levelnumber", PlayerPrefs.GetInt("Levelnumber")+1);
				winC=true;
			}

		}
		Time.timeScale=0.0001f;

	}
	/// <summary>
	/// Timeout ending. After 3 seconds it shows the fail panel instead of the complete panel, does
	/// not call Winner and leaves the saved level unchanged.
	/// </summary>
	IEnumerator OnFail()
	{
		yield return new WaitForSeconds(3);
		uicanves.SetActive(false);
		adcanves.SetActive(true);
		thirdcamera.SetActive(false);
		cam1.SetActive(false);
		cam2.SetActive(false);
		cam3.SetActive(false);
		cam4.SetActive(false);
		levelfailpanel.SetActive(true);
		Time.timeScale=0.0001f;

	}
	/// <summary>
	/// Win ending for levels 1 and 9. It hides stick and control, plays the win animation, and
	/// after 1.5 s plus 5 s shows the same end screen and advances the level as the arrest endings
	/// do.
	/// </summary>
	IEnumerator OnComplete()
	{
		//win animation
		yield return new WaitForSeconds(1.5f);
		stick.SetActive(false);
		control.SetActive(false);
		// Sets the animator's "win" layer to full weight and sets "relax", so the character holds
		// its win pose during the five-second wait.
		winlayer=anim.GetLayerIndex("win");
		anim.SetLayerWeight(winlayer,1);
		anim.SetBool("relax",true);
		yield return new WaitForSeconds(5f);
		uicanves.SetActive(false);
		adcanves.SetActive(true);
		thirdcamera.SetActive(false);
		cam1.SetActive(false);
		cam2.SetActive(false);
		cam3.SetActive(false);
		cam4.SetActive(false);
		levelcompletepanel.SetActive(true);
		GoogleMobileAdsDemoScript.instance.Winner();
		if(PlayerPrefs.GetInt("Levelnumber")<=19)
		{
			if(winC==false)
			{
				PlayerPrefs.SetInt("Levelnumber", PlayerPrefs.GetInt("Levelnumber")+1);
				winC=true;
			}

		}
		Time.timeScale=0.0001f;


	}

	/// <summary>
	/// Builds the level from the saved number. It activates one entry of levels, places and turns
	/// the character, activates the guard objects, enables the Enemy scripts on the character, sets
	/// the countdown and picks the AnimatedText string. Levels 9 to 16 reuse levels[0] to
	/// levels[7], 17 uses levels[4], 18 uses levels[7], 19 uses levels[3] and 20 uses levels[5].
	/// </summary>
	void LevelSelection()
	{


		if(PlayerPrefs.GetInt("Levelnumber")==1)
		{
			levels[0].SetActive(true);
			Character.transform.position=new Vector3(-162.28f,0.26f,-20.88f);
			Character.transform.rotation=Quaternion.Euler(0,0f,0);
			enemy1.SetActive(true);
			enemy2.SetActive(true);
			Character.GetComponent<Enemy1>().enabled=true;
			Character.GetComponent<Enemy2>().enabled=true;
			// 120 seconds shows as "02:00" on the first frame.
			timer=120;
			AnimatedText.stringIndex = 0;

		}
		else if(PlayerPrefs.GetInt("Levelnumber")==2)
		{
			levels[1].SetActive(true);
			Character.transform.position=new Vector3(-162.28f,0.26f,36.4f);
			Character.transform.rotation=Quaternion.Euler(0,101.49f,0);
			enemy1.SetActive(true);
			enemy2.SetActive(true);
			enemy3.SetActive(true);
			enemy4.SetActive(true);
			Character.GetComponent<Enemy1>().enabled=true;
			Character.GetComponent<Enemy2>().enabled=true;
			Character.GetComponent<Enemy3>().enabled=true;
			Character.GetComponent<Enemy4>().enabled=true;
			timer=200;
			AnimatedText.stringIndex = 1;
		}
		else if(PlayerPrefs.GetInt("Levelnumber")==3)
		{
			levels[2].SetActive(true);
			Character.transform.position=new Vector3(-154f,10.2f,27.82f);
			Character.transform.rotation=Quaternion.Euler(0,113.18f,0);
			enemy1.SetActive(true);
			enemy2.SetActive(true);
			Character.GetComponent<Enemy1>().enabled=true;
			Character.GetComponent<Enemy2>().enabled=true;
			timer=150;
			AnimatedText.stringIndex = 1;
		}
		else if(PlayerPrefs.GetInt("Levelnumber")==4)
		{
			levels[3].SetActive(true);
			Character.transform.position=new Vector3(-56.73f,0f,57.34f);
			Character.transform.rotation=Quaternion.Euler(0,104.56f,0);
			enemy1.SetActive(true);
			enemy2.SetActive(true);
			Character.GetComponent<Enemy1>().enabled=true;
			Character.GetComponent<Enemy2>().enabled=true;
			timer=100;
			AnimatedText.stringIndex = 0;
		}
		else if(PlayerPrefs.GetInt("Levelnumber")==5)
		{
			levels[4].SetActive(true);
			Character.transform.position=new Vector3(-56.73f,0f,57.34f);
			Character.transform.rotation=Quaternion.Euler(0,104.56f,0);
			enemy1.SetActive(true);
			enemy2.SetActive(true);
			enemy3.SetActive(true);
			enemy4.SetActive(true);
			enemy5.SetActive(true);
			Character.GetComponent<Enemy1>().enabled=true;
			Character.GetComponent<Enemy2>().enabled=true;
			Character.GetComponent<Enemy3>().enabled=true;
			Character.GetComponent<Enemy4>().enabled=true;
			Character.GetComponent<Enemy5>().enabled=true;
			timer=150;
			AnimatedText.stringIndex = 1;
		}
		else if(PlayerPrefs.GetInt("Levelnumber")==6)
		{
			levels[5].SetActive(true);
			Character.transform.position=new Vector3(-42.27f,0f,34.13f);
			Character.transform.rotation=Quaternion.Euler(0,-85.02f,0);
			enemy1.SetActive(true);
			enemy2.SetActive(true);
			enemy3.SetActive(true);
			enemy4.SetActive(true);
			Character.GetComponent<Enemy1>().enabled=true;
			Character.GetComponent<Enemy2>().enabled=true;
			Character.GetComponent<Enemy3>().enabled=true;
			Character.GetComponent<Enemy4>().enabled=true;
			timer=180;
			AnimatedText.stringIndex = 1;
		}
		else if(PlayerPrefs.GetInt("Levelnumber")==7)
		{
			levels[6].SetActive(true);
			Character.transform.position=new Vector3(-154f,10.2f,27.82f);
			Character.transform.rotation=Quaternion.Euler(0,113.18f,0);
			enemy1.SetActive(true);
			enemy2.SetActive(true);
			enemy3.SetActive(true);
			enemy4.SetActive(true);
			Character.GetComponent<Enemy1>().enabled=true;
			Character.GetComponent<Enemy2>().enabled=true;
			Character.GetComponent<Enemy3>().enabled=true;
			Character.GetComponent<Enemy4>().enabled=true;
			timer=150;
			AnimatedText.stringIndex = 1;
		}
		else if(PlayerPrefs.GetInt("Levelnumber")==8)
		{
			levels[7].SetActive(true);
			Character.transform.position=new Vector3(-57f,0f,44f);
			Character.transform.rotation=Quaternion.Euler(0,84.5f,0);
			enemy1.SetActive(true);
			enemy2.SetActive(true);
			enemy3.SetActive(true);
			Character.GetComponent<Enemy1>().enabled=true;
			Character.GetComponent<Enemy2>().enabled=true;
			Character.GetComponent<Enemy3>().enabled=true;
			timer=130;
			AnimatedText.stringIndex = 1;
		}
		// Starts a new if chain instead of continuing the else chain. A level number matches only
		// one branch, so the result is the same.
		if(PlayerPrefs.GetInt("Levelnumber")==9)
		{
			levels[0].SetActive(true);
			Character.transform.position=new Vector3(-162.28f,0.26f,-20.88f);
			Character.transform.rotation=Quaternion.Euler(0,0f,0);
			enemy1.SetActive(true);
			enemy2.SetActive(true);
			Character.GetComponent<Enemy1>().enabled=true;
			Character.GetComponent<Enemy2>().enabled=true;
			// Level 9 reuses level 1's layout and start point, with 80 seconds instead of 120.
			timer=80;
			AnimatedText.stringIndex = 0;
			
		}
		else if(PlayerPrefs.GetInt("Levelnumber")==10)
		{
			levels[1].SetActive(true);
			Character.transform.position=new Vector3(-162.28f,0.26f,36.4f);
			Character.transform.rotation=Quaternion.Euler(0,101.49f,0);
			enemy1.SetActive(true);
			enemy2.SetActive(true);
			enemy3.SetActive(true);
			enemy4.SetActive(true);
			Character.GetComponent<Enemy1>().enabled=true;
			Character.GetComponent<Enemy2>().enabled=true;
			Character.GetComponent<Enemy3>().enabled=true;
			Character.GetComponent<Enemy4>().enabled=true;
			timer=200;
			AnimatedText.stringIndex = 1;
		}
		else if(PlayerPrefs.GetInt("Levelnumber")==11)
		{
			levels[2].SetActive(true);
			Character.transform.position=new Vector3(-154f,10.2f,27.82f);
			Character.transform.rotation=Quaternion.Euler(0,113.18f,0);
			enemy1.SetActive(true);
			enemy2.SetActive(true);
			Character.GetComponent<Enemy1>().enabled=true;
			Character.GetComponent<Enemy2>().enabled=true;
			timer=130;
			AnimatedText.stringIndex = 1;
		}
		else if(PlayerPrefs.GetInt("Levelnumber")==12)
		{
			levels[3].SetActive(true);
			Character.transform.position=new Vector3(-56.73f,0f,57.34f);
			Character.transform.rotation=Quaternion.Euler(0,104.56f,0);
			enemy1.SetActive(true);
			enemy2.SetActive(true);
			Character.GetComponent<Enemy1>().enabled=true;
			Character.GetComponent<Enemy2>().enabled=true;
			timer=110;
			AnimatedText.stringIndex = 0;
		}
		else if(PlayerPrefs.GetInt("Levelnumber")==13)
		{
			levels[4].SetActive(true);
			Character.transform.position=new Vector3(-56.73f,0f,57.34f);
			Character.transform.rotation=Quaternion.Euler(0,104.56f,0);
			enemy1.SetActive(true);
			enemy2.SetActive(true);
			enemy3.SetActive(true);
			enemy4.SetActive(true);
			enemy5.SetActive(true);
			Character.GetComponent<Enemy1>().enabled=true;
			Character.GetComponent<Enemy2>().enabled=true;
			Character.GetComponent<Enemy3>().enabled=true;
			Character.GetComponent<Enemy4>().enabled=true;
			Character.GetComponent<Enemy5>().enabled=true;
			timer=120;
			AnimatedText.stringIndex = 1;
		}
		else if(PlayerPrefs.GetInt("Levelnumber")==14)
		{
			levels[5].SetActive(true);
			Character.transform.position=new Vector3(-42.27f,0f,34.13f);
			Character.transform.rotation=Quaternion.Euler(0,-85.02f,0);
			enemy1.SetActive(true);
			enemy2.SetActive(true);
			enemy3.SetActive(true);
			enemy4.SetActive(true);
			Character.GetComponent<Enemy1>().enabled=true;
			Character.GetComponent<Enemy2>().enabled=true;
			Character.GetComponent<Enemy3>().enabled=true;
			Character.GetComponent<Enemy4>().enabled=true;
			timer=180;
			AnimatedText.stringIndex = 1;
		}
		else if(PlayerPrefs.GetInt("Levelnumber")==15)
		{
			levels[6].SetActive(true);
			Character.transform.position=new Vector3(-154f,10.2f,27.82f);
			Character.transform.rotation=Quaternion.Euler(0,113.18f,0);
			enemy1.SetActive(true);
			enemy2.SetActive(true);
			enemy3.SetActive(true);
			enemy4.SetActive(true);
			Character.GetComponent<Enemy1>().enabled=true;
			Character.GetComponent<Enemy2>().enabled=true;
			Character.GetComponent<Enemy3>().enabled=true;
			Character.GetComponent<Enemy4>().enabled=true;
			timer=130;
			AnimatedText.stringIndex = 1;
		}
		else if(PlayerPrefs.GetInt("Levelnumber")==16)
		{
			levels[7].SetActive(true);
			Character.transform.position=new Vector3(-57f,0f,44f);
			Character.transform.rotation=Quaternion.Euler(0,84.5f,0);
			enemy1.SetActive(true);
			enemy2.SetActive(true);
			enemy3.SetActive(true);
			Character.GetComponent<Enemy1>().enabled=true;
			Character.GetComponent<Enemy2>().enabled=true;
			Character.GetComponent<Enemy3>().enabled=true;
			timer=130;
			AnimatedText.stringIndex = 1;
		}
		else if(PlayerPrefs.GetInt("Levelnumber")==17)
		{
			// Level 17 reuses level 5's layout, five guards and 150-second timer.
			levels[4].SetActive(true);
			Character.transform.position=new Vector3(-56.73f,0f,57.34f);
			Character.transform.rotation=Quaternion.Euler(0,104.56f,0);
			enemy1.SetActive(true);
			enemy2.SetActive(true);
			enemy3.SetActive(true);
			enemy4.SetActive(true);
			enemy5.SetActive(true);
			Character.GetComponent<Enemy1>().enabled=true;
			Character.GetComponent<Enemy2>().enabled=true;
			Character.GetComponent<Enemy3>().enabled=true;
			Character.GetComponent<Enemy4>().enabled=true;
			Character.GetComponent<Enemy5>().enabled=true;
			timer=150;
			AnimatedText.stringIndex = 1;
		}
		else if(PlayerPrefs.GetInt("Levelnumber")==18)
		{
			levels[7].SetActive(true);
			Character.transform.position=new Vector3(-57f,0f,44f);
			Character.transform.rotation=Quaternion.Euler(0,84.5f,0);
			enemy1.SetActive(true);
			enemy2.SetActive(true);
			enemy3.SetActive(true);
			Character.GetComponent<Enemy1>().enabled=true;
			Character.GetComponent<Enemy2>().enabled=true;
			Character.GetComponent<Enemy3>().enabled=true;
			timer=130;
			AnimatedText.stringIndex = 1;
		}
		else if(PlayerPrefs.GetInt("Levelnumber")==19)
		{
			levels[3].SetActive(true);
			Character.transform.position=new Vector3(-56.73f,0f,57.34f);
			Character.transform.rotation=Quaternion.Euler(0,104.56f,0);
			enemy1.SetActive(true);
			enemy2.SetActive(true);
			Character.GetComponent<Enemy1>().enabled=true;
			Character.GetComponent<Enemy2>().enabled=true;
			timer=80;
			AnimatedText.stringIndex = 0;
		}
		else if(PlayerPrefs.GetInt("Levelnumber")==20)
		{
			levels[5].SetActive(true);
			Character.transform.position=new Vector3(-42.27f,0f,34.13f);
			Character.transform.rotation=Quaternion.Euler(0,-85.02f,0);
			enemy1.SetActive(true);
			enemy2.SetActive(true);
			enemy3.SetActive(true);
			enemy4.SetActive(true);
			Character.GetComponent<Enemy1>().enabled=true;
			Character.GetComponent<Enemy2>().enabled=true;
			Character.GetComponent<Enemy3>().enabled=true;
			Character.GetComponent<Enemy4>().enabled=true;
			timer=180;
			AnimatedText.stringIndex = 1;
		}
	}

	/// <summary>
	/// Pause screen. It hides the controls and third-person camera, shows the ad canvas and pause
	/// panel, and slows time as the end screens do, so Update's countdown nearly stops.
	/// </summary>
	public void OnPause()
	{
		uicanves.SetActive(false);
		adcanves.SetActive(true);
		thirdcamera.SetActive(false);
		pausepanel.SetActive(true);
		GoogleMobileAdsDemoScript.instance.Winner();
		AudioListener.pause=true;
		Time.timeScale=0.0001f;
	}
	/// <summary>
	/// Undoes OnPause. The cam1 to cam4 objects are not touched here.
	/// </summary>
	public void OnResume()
	{
		thirdcamera.SetActive(true);
		uicanves.SetActive(true);
		adcanves.SetActive(false);
		pausepanel.SetActive(false);
		AudioListener.pause=false;
		Time.timeScale=1;
	}
	public void OnNext()
	{
		// Audio pause and time scale are global, so they are reset here and would otherwise carry
		// into the loaded scene.
		control.SetActive(true);
		AudioListener.pause=false;
		Application.LoadLevel("MainMenu");
		isnextclick=true;
		Time.timeScale=1;
	}
	public void OnHome()
	{
		Application.LoadLevel("Loading");
		AudioListener.pause=false;
		Time.timeScale=1;
	}
	/// <summary>
	/// Reloads GamePlay. After a win the end coroutine has already raised Levelnumber, so this
	/// starts the next level; after a fail or from the pause screen it replays the same one.
	/// </summary>
	public void OnRestart()
	{
		control.SetActive(true);
		AudioListener.pause=false;
		Application.LoadLevel("GamePlay");
		Time.timeScale=1;
	}
}
