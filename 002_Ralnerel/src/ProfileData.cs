/*
 * Profile record as received from the account info request, with helpers that split the birthday
 * string, map the time limit to a localized label, copy fields from a fresh record and find an
 * image texture. ProfileManager keeps these in a list and updates them in place through
 * UpdateData, so held references stay current.
 */
using UnityEngine;

public class ProfileData
{
		  public ProfileBirthData profileBirth { get; set; }
		  public string pf_id{ get; set; }
		  public string name{ get; set; }
		  public string birthday{ get; set; }
		  public string gender{ get; set; }
		  public string img_url { get; set; }
		  public string img_th_url { get; set; }
		  public string hidden { get; set; }
		  public string limit_time { get; set; }

		  /// <summary>
		  /// Splits a year-month-day birthday on hyphens into profileBirth, creating it if needed;
		  /// an empty birthday uses a fixed default date. A value with fewer than two hyphens
		  /// throws IndexOutOfRangeException.
		  /// </summary>
		  public void TransformBirth ()
		  {
					if (profileBirth == null)
								profileBirth = new ProfileBirthData ();
					string stringDObirth = birthday;
					if (string.IsNullOrEmpty (stringDObirth))
								stringDObirth = "2015-01-01";

					string[] dobSplit = stringDObirth.Split (new char[] { '-' });
					Debug.Log(birthday);
					profileBirth.year = dobSplit [0];
					profileBirth.month = dobSplit [1];
					profileBirth.day = dobSplit [2];
		  }

		  /// <summary>
		  /// Maps minute values 30 to 180 in steps of 30 to localized label ids; null, "0" and any
		  /// other value give the no-limit label.
		  /// </summary>
		  public string TransformLimitTime ()
		  {
					if (limit_time == null) 
					{
						Debug.Log (" limit_time  null");
						return PritevioPlatform.GetLocalizeManager ().ReturnId ("Maxtime_noset");
							
					}
					switch (limit_time) {
					  case "0":
								return PritevioPlatform.GetLocalizeManager ().ReturnId ("Maxtime_noset");
					  case "30":
								return PritevioPlatform.GetLocalizeManager ().ReturnId ("Maxtime_30min");
					  case "60":
								return  PritevioPlatform.GetLocalizeManager ().ReturnId ("Maxtime_1hr");
					  case "90":
								return  PritevioPlatform.GetLocalizeManager ().ReturnId ("Maxtime_1hr30min");
					  case "120":
								return  PritevioPlatform.GetLocalizeManager ().ReturnId ("Maxtime_2hr");
					  case "150":
								return  PritevioPlatform.GetLocalizeManager ().ReturnId ("Maxtime_2hr30min");
					  case "180":
								return  PritevioPlatform.GetLocalizeManager ().ReturnId ("Maxtime_3hr");
					  default:
								return PritevioPlatform.GetLocalizeManager ().ReturnId ("Maxtime_noset");
					}
		  }

		  /// <summary>
		  /// Copies every field except pf_id and profileBirth, so profileBirth keeps its old parts
		  /// until TransformBirth runs again.
		  /// </summary>
		  public void UpdateData (ProfileData data)
		  {
					name = data.name;
					birthday = data.birthday;
					gender = data.gender;
					img_url = data.img_url;
					img_th_url = data.img_th_url;
					hidden = data.hidden;
					limit_time = data.limit_time;
		  }

		  /// <summary>
		  /// Looks up the pool by profile id first, then by image url, the key the download
		  /// coroutines use, and falls back to a default texture for the profile id.
		  /// </summary>
		  public Texture GetProfileImage ()
		  {
					Texture profileTex = Ralnerel.Util.ImageObjectPool.Get (this.pf_id);
					if (profileTex == null)
								profileTex = Ralnerel.Util.ImageObjectPool.Get (this.img_url);
					if (profileTex == null)
								profileTex = Pritevio.Obbevo.Resource.GetProfileDefaultTex (this.pf_id);	
					return profileTex;
		  }
}
