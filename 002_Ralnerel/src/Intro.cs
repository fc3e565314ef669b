/*
 * Once BeginLive sets live, the actor pritevio speaks at random through CutsceneMgr.MakeTalk,
 * choosing either a time-of-day clip or a weather clip. The first line comes after 1 s of idle
 * time and each later one after another 7 s.
 */
using UnityEngine;
using System.Xml;
using System.IO;
using System.Collections;
using System;

[RequireComponent(typeof(CutsceneMgr))]
public class Intro : MonoBehaviour {

	public ActorChar pritevio;
	public ActorChar boots;

	public AudioClip[] weatherComments;
	public AudioClip[] timeComments;

	bool live;
	float delay = 1f;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(live && pritevio.isIdle) {
			// The countdown runs only while pritevio is idle, so a line being spoken pauses the
			// timer.
			delay -= Time.deltaTime;
			if(delay <= 0f) {
				delay = 7f;
				// The integer Range excludes its upper bound, so this yields only 0 or 1.
				switch(UnityEngine.Random.Range(0, 2)) {
					case 0:
						ReadTime();
						break;

					case 1:
						StartCoroutine(ReadWeather());
						break;
				}
			}
		}
	}

	void BeginLive() {
		live = true;
	}

	void ReadTime() {
		CutsceneMgr mgr = GetComponent<CutsceneMgr>();
		DateTime time = DateTime.Now;

		pritevio.Action(2);

		// Hours 21 to 3 use clip 3, hours 4 to 11 use clip 0, hours 12 to 17 use clip 1, and hours
		// 18 to 20 use clip 2.
		if(time.Hour < 4 || time.Hour >= 21) {
			mgr.MakeTalk(pritevio, timeComments[3]);
		} else if(time.Hour < 12) {
			mgr.MakeTalk(pritevio, timeComments[0]);
		} else if(time.Hour < 18) {
			mgr.MakeTalk(pritevio, timeComments[1]);
		} else {
			mgr.MakeTalk(pritevio, timeComments[2]);
		}
	}

	IEnumerator ReadWeather() {
		WWW request = new WWW("http://weather.yahooapis.com/forecastrss?w=1132599");
		yield return request;

		// Idleness is checked again because the actor may have started talking during the
		// download.
		if(pritevio.isIdle && request.error == null) {
			XmlReader doc = XmlReader.Create(new StringReader(request.text));
			if(doc.ReadToFollowing("yweather:condition")) {
				string weatherCode = doc.GetAttribute("code");
				CutsceneMgr mgr = GetComponent<CutsceneMgr>();
				pritevio.Action(2);
				// The condition's code attribute selects a clip by group; any code not listed
				// falls back to clip 1, and int.Parse throws on text that is not numeric.
				switch(int.Parse(weatherCode)) {
					case 0:
					case 1:
					case 2:
					case 3:
					case 4:
					case 17:
					case 35:
					case 41:
					case 43:
						mgr.MakeTalk(pritevio, weatherComments[0]);
						break;

					case 9:
					case 10:
					case 11:
					case 12:
					case 40:
						mgr.MakeTalk(pritevio, weatherComments[2]);
						break;

					case 13:
					case 14:
					case 15:
					case 16:
					case 42:
					case 46:
						mgr.MakeTalk(pritevio, weatherComments[3]);
						break;

					case 19:
					case 20:
						mgr.MakeTalk(pritevio, weatherComments[4]);
						break;

					case 23:
					case 24:
						mgr.MakeTalk(pritevio, weatherComments[5]);
						break;

					case 26:
					case 27:
					case 28:
					case 29:
					case 30:
					case 44:
						mgr.MakeTalk(pritevio, weatherComments[6]);
						break;

					case 32:
					case 33:
					case 34:
						mgr.MakeTalk(pritevio, weatherComments[7]);
						break;

					case 37:
					case 38:
					case 39:
					case 45:
					case 47:
						mgr.MakeTalk(pritevio, weatherComments[8]);
						break;

					default:
						mgr.MakeTalk(pritevio, weatherComments[1]);
						break;
				}
			}
		}
	}
}
