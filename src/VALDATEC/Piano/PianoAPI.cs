using UnityEngine;

namespace VALDATEC.Piano
{
	public class PianoAPI : VALDATECSingleton <PianoAPI>
	{
		// Use this for initialization
		
		public void Init()
		{
			// Only Init shows the banner; Awake and Start do nothing.
			AdAPI.Instance.CreateAdBanner(TextAnchor.UpperCenter);
		}

		void Awake()
		{
		}

		// Use this for initialization
		void Start () 
		{
			
		}
	
		// Update is called once per frame
		void Update () {
	
		}
	}
}
