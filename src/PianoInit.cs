using UnityEngine;
using VALDATEC.Piano;
using VALDATEC;

public class PianoInit : MonoBehaviour 
{
	// Use this for initialization
	void Awake ()
	{
		// Awake runs before any Start, so the banner is requested earliest.
		PianoAPI.Instance.Init();
	}
}
