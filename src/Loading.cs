/*
 * Waits eight seconds after the object starts, then loads the MainMenu scene.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {
	

	void Start () {
		StartCoroutine ("OnLoading");
	}
	
	void Update () {


	}



	IEnumerator OnLoading(){


		// Scaled time, so a zero timeScale stalls the load.
		yield return new WaitForSeconds(8.0f);
		Application.LoadLevel("MainMenu");

	}
}
