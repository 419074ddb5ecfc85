using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Types strings[stringIndex] into its Text a few letters at a time while its object is shown,
/// starting over each time the object is shown. The index is read as it types, so a script may set
/// it just after showing the object.
/// </summary>
public class AnimatedText : MonoBehaviour {

	public static int stringIndex;
	public string[] strings;
	public Text text;
	public float letterTime = 0.05f;
	float typing;

	void OnEnable () {
		typing = 0;
		text.text = "";
	}

	void Update () {
		typing += Time.deltaTime;
		string line = strings[stringIndex];
		text.text = line.Substring(0, System.Math.Min(line.Length, (int)(typing / letterTime)));
	}
}
