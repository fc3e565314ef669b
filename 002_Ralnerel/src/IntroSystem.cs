using UnityEngine;
using System;
using System.Collections;
using System.Xml;
using System.IO;

/// <summary>
/// Once BeginLive has run, Pritevio comments on the local time or weather whenever she has been idle
/// long enough. Clips come from the set chosen by World.langIdx.
/// </summary>
public class IntroSystem :  MonoBehaviour {
	public ActorChar pritevio;
	public ActorChar boots;
	
	public AudioClip[] weatherComments;
	public AudioClip[] timeComments;
	
	public AudioClip[] weatherComments_Second;
	public AudioClip[] timeComments_Second;
	
	bool live = false;
	/// <summary>
	/// The first comment comes 1 second after going live. Each later one waits 7 seconds.
	/// </summary>
	float delay = 1f;
	
	// Use this for initialization
	void  Start ()
	{

	}
	
	// Update is called once per frame
	void  Update ()
	{
		// The countdown only runs while Pritevio is idle, so a talk in progress pauses the timer.
		if(live && pritevio.isIdle){
			delay -= Time.deltaTime;
			
			if(delay<=0){
				// The integer Range(0, 2) excludes 2, so time and weather are each picked half the
				// time.
				delay = 7f;
				// pritevio read time or weather
				switch(UnityEngine.Random.Range(0, 2)){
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
	
	void BeginLive(){
		live = true;
	}
	
	void ReadTime () {
		DateTime current = System.DateTime.Now;
		
		pritevio.Action(2, false, null);
		int index2 = UnityEngine.Random.Range(0, 2);	// select randomly 2 talk from 1 group
		
		
		// Hours 6-11 use clips 0/1, 12-17 use 2/3, 18-21 use 4/5, and 22-5 use 6/7. timeComments
		// needs at least 8 entries in each language.
		if(current.Hour >= 6 && current.Hour < 12){
			if(index2==0){
				MakeTalk(pritevio, 0, 1);
			}else{
				MakeTalk(pritevio, 1, 1);
			}
			
		}else if(current.Hour >= 12 && current.Hour < 18){
			if(index2==0){
				MakeTalk(pritevio, 2, 1);
			}else{
				MakeTalk(pritevio, 3, 1);
			}
			
		}else if(current.Hour >= 18 && current.Hour < 22){
			if(index2==0){
				MakeTalk(pritevio, 4, 1);
			}else{
				MakeTalk(pritevio, 5, 1);
			}
			
		}else{
			if(index2==0){
				MakeTalk(pritevio, 6, 1);
			}else{
				MakeTalk(pritevio, 7, 1);
			}
		}
	}
	
	/// <summary>
	/// clipindex must be valid in both the first and the second language's array. A langIdx other
	/// than 0 or 1 plays nothing.
	/// </summary>
	void MakeTalk(ActorBase actor, int clipindex, int type){
		// type 0: weather
		// type 1: time
		if(type == 0){
			if(World.langIdx == 0){
				actor.TalkTo(weatherComments[clipindex], null, CutsceneStep.Action.TalkTo);
			}else if(World.langIdx == 1){
				actor.TalkTo(weatherComments_Second[clipindex], null, CutsceneStep.Action.TalkTo);
			}
		}else if(type == 1){
			if(World.langIdx == 0){
				actor.TalkTo(timeComments[clipindex], null, CutsceneStep.Action.TalkTo);
			}else if(World.langIdx == 1){
				actor.TalkTo(timeComments_Second[clipindex], null, CutsceneStep.Action.TalkTo);
			}
		}
	}
	
	/// <summary>
	/// The 7 second timer restarts before this request, so download time counts toward the next
	/// wait. Nothing is said if Pritevio is busy when the reply arrives or the request failed.
	/// </summary>
	IEnumerator ReadWeather () {
		WWW www = new WWW("http://weather.yahooapis.com/forecastrss?w=1132599");
		yield return(www);
		
		if(pritevio.isIdle && www.error == null){
			XmlReader reader = XmlReader.Create(new StringReader(www.text));
			
			if (reader.ReadToFollowing("yweather:condition")) {
				string code = reader.GetAttribute("code");
			
				pritevio.Action(2, false, null);
				// int.Parse throws if the code attribute is missing or not numeric. Unlisted codes
				// play no clip, but Action(2) has already run. Weather clips use indices 0-14.
				int index2 = UnityEngine.Random.Range(0, 2);
			
				//Remark: http://developer.yahoo.com/weather/
				switch (int.Parse(code)) {
				// severe weather
				case 0: // Tornado
				case 1: // Tropical Storm
				case 2: // Hurricane
				case 3: // Severe Thunderstorms
				case 4: // Thunderstorms
				case 17: // Hail
				case 35: // Mixed Rain and Hail
				case 41: // Heavy Snow
				case 43: // Heavy Snow
					if(index2==0){
						MakeTalk(pritevio, 0, 0);
					}else{
						MakeTalk(pritevio, 1, 0);
					}
					break;
				
				// rain
				case 5: // Mixed Rain and Snow
				case 6: // Mixed Rain and Sleet
				case 7: // Mixed Snow and Sleet
				case 8: // Freezing Drizzle
				case 18: // Sleet
					MakeTalk(pritevio, 2, 0);
					break;
				
				// showers
				case 9: // Drizzle
				case 10:// Freezing Rain
				case 11:// Showers
				case 12:// Showers
				case 40:// Scattered Showers
					if(index2==0){
						MakeTalk(pritevio, 3, 0);
					}else{
						MakeTalk(pritevio, 4, 0);
					}
					break;
				
				// snow
				case 13:// Snow Flurries
				case 14:// Light Snow Showers
				case 15:// Blowing Snow
				case 16:// Snow
				case 42:// Scattered Snow Showers
				case 46:// Snow Showers
					if(index2==0){
						MakeTalk(pritevio, 5, 0);
					}else{
						MakeTalk(pritevio, 6, 0);
					}
					break;
				
				// dust and fog
				case 19:// Dust
				case 20:// Foggy
					if(index2==0){
						MakeTalk(pritevio, 7, 0);
					}else{
						MakeTalk(pritevio, 8, 0);
					}
					break;
				
				// windy
				case 23:// Blustery
				case 24:// Windy
					MakeTalk(pritevio, 9, 0);
					break;
				
				// cloudy
				case 26:// Cloudy
				case 27:// Mostly Cloudy (night)
				case 28:// Mostly Cloudy (day)
				case 29:// Partly Cloudy (night)
				case 30:// Partly Cloudy (day)
				case 44:// Partly Cloudy
					MakeTalk(pritevio, 10, 0);
					break;
				
				// clear
				case 32:// Sunny
				case 33:// Fair (night)
				case 34:// Fair (day)
					if(index2==0){
						MakeTalk(pritevio, 11, 0);
					}else{
						MakeTalk(pritevio, 12, 0);
					}
					break;
				
				// thunderstorm
				case 37:// Isolated Thunderstorms
				case 38:// Scattered Thunderstorms
				case 39:// Scattered Thunderstorms
				case 45:// Thunderstorms
				case 47:// Isolated Thunderstorms
					if(index2==0){
						MakeTalk(pritevio, 13, 0);
					}else{
						MakeTalk(pritevio, 14, 0);
					}
					break;
				}
			}
		}
	}
}
