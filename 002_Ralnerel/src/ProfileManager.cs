/*
 * Keeps the in-memory list of account profiles and the selected index, and syncs the list from the
 * account info API. ProfileDataSetup posts the request; AccountInfoResult then drops profiles
 * missing from the response, removes hidden ones, updates or adds up to three visible profiles,
 * starts downloads for images not yet pooled and broadcasts OnProfileDataChange.
 * GetSelectProfileIndex reads the index from PlayerPrefs on each call, while the
 * selectProfileIndex field is a separate copy kept by the setters. Other controllers find the
 * current profile id through GetCurrentSelectProfileId.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ProfileManager : MonoBehaviour
{
		/// <summary>
		/// List order gives the selected index its meaning.
		/// </summary>
		private List<ProfileData> profileDataBundle = new List<ProfileData> ();
		public int selectProfileIndex = 0;
		private byte[] ImageDataByteArr;
		private bool checkImgChange = false; 

		private WWW www;

		/// <summary>
		/// Leaves the index saved in PlayerPrefs, so the stored selection survives the reset.
		/// </summary>
		public void ResetPritevioPlatform ()
		{
					selectProfileIndex = 0;
					this.profileDataBundle.Clear ();
					this.ImageDataByteArr = null;
					this.checkImgChange = false;
					this.www = null;
		}

		/// <summary>
		/// Any non-zero stored value means true; an unset value defaults to 0.
		/// </summary>
		public bool ProfileAccess ()
		{
					int pref = GetPlayerPrefsProfileAccess ();
			
					if (pref == 0)
								return false;
					else
								return true;
		}

		public void SetPlayerPrefsProfileAccess (int num)
		{
					EncryptedPlayerPrefs.SetInt ("ProfileAccess", num);
		}

		public int GetPlayerPrefsProfileAccess ()
		{
					return EncryptedPlayerPrefs.GetInt ("ProfileAccess", 0);
		}

		// 프로필 생성하거나 로그인시에 이 함수를 호출해서 , 리스트에 add해준다.
		public void AddProfileData (ProfileData profileData)
		{
					this.profileDataBundle.Add (profileData);
					Messenger.Broadcast ("OnProfileDataChange");
		}

		/// <summary>
		/// Ignored when pfId is empty or no loaded profile has it.
		/// </summary>
		public void AddProfileImgUrl (ProfileImgUploadResultData imgData)
		{
			if (!string.IsNullOrEmpty (imgData.pfId)) {
				ProfileData pd = GetProfileData (imgData.pfId);
				if(pd!=null){
					pd.img_url = imgData.imgUrl;
					pd.img_th_url = imgData.imgThUrl;
				}
			}
		}

		/// <summary>
		/// Matches by pf_id and overwrites every field, taking profileBirth by reference; an
		/// unknown id is logged and nothing is broadcast.
		/// </summary>
		public void EditProfileData (ProfileData newEditProfileData)
		{
					PDebug.Log ("new : " + newEditProfileData.pf_id);

					ProfileData profileData = GetProfileData (newEditProfileData.pf_id);
					if (profileData == null) {
						Debug.Log (profileData);
						return;
					}

					profileData.name = newEditProfileData.name;
					profileData.pf_id = newEditProfileData.pf_id;
					profileData.birthday = newEditProfileData.birthday;
					profileData.gender = newEditProfileData.gender;
					profileData.img_url = newEditProfileData.img_url;
					profileData.img_th_url = newEditProfileData.img_th_url;
					profileData.hidden = newEditProfileData.hidden;
					profileData.limit_time = newEditProfileData.limit_time;
					profileData.profileBirth = newEditProfileData.profileBirth;
		
					Messenger.Broadcast ("OnProfileDataChange");
		}

		public void ChangeTimeLimitProfileData (string pfId, string time)
		{
					//  수정된 maxtime을 보여주기 위한 코드.
					foreach (ProfileData p in this.profileDataBundle) {
								// Updates every profile with the id and broadcasts no change.
								if (p.pf_id == pfId) {
										PDebug.Log ("p.pf_id : " + p.pf_id + " // timePfId : " + pfId + " // time : " + time);
										p.limit_time = time;
								}
					}
		}

		/// <summary>
		/// First match by id, or null.
		/// </summary>
		public ProfileData GetProfileData (string pfId)
		{
					foreach (ProfileData p in this.profileDataBundle) {
								if (p.pf_id == pfId)
										return p;
					}
					return null;
		}

		public int GetProfileCount ()
		{
					return this.profileDataBundle.Count;
		}

		/// <summary>
		/// Reads PlayerPrefs on each call, defaulting to 0; the selectProfileIndex field is not
		/// consulted.
		/// </summary>
		public int GetSelectProfileIndex ()
		{
			return PlayerPrefs.GetInt ("selectProfileIndex",0);
		}
		public ProfileData GetSelectedProfile ()
		{
					int selIndex = GetSelectProfileIndex ();
			
					// Null when the stored index is past the end, such as index 2 with two
					// profiles; a negative stored index makes the list indexer throw.
					if (this.profileDataBundle == null || selIndex >= this.profileDataBundle.Count)
								return null;
					return this.profileDataBundle [selIndex];
		}

		public string GetCurrentSelectProfileId ()
		{
					int selIndex = GetSelectProfileIndex ();
			
					// Empty string in the same out-of-range case, so history lookups keyed by it
					// find nothing.
					if (this.profileDataBundle == null || selIndex >= this.profileDataBundle.Count)
								return string.Empty;
			
					return this.profileDataBundle [selIndex].pf_id;
		}

		/// <summary>
		/// Persists the index and notifies listeners of the selection change.
		/// </summary>
		public void SetSelectProfileIndex (int mSelectIndex)
		{
					selectProfileIndex = mSelectIndex;
					PDebug.Log ("SetSelectProfileIndex change: " + mSelectIndex);
					PlayerPrefs.SetInt ("selectProfileIndex", mSelectIndex);

					Messenger.Broadcast ("OnProfileSelectedChange");
		}

		/// <summary>
		/// Subtracts from the field, not from the stored value, and saves the result without
		/// broadcasting; field 2 and argument 1 store 1.
		/// </summary>
		public void SetSelectProfileIndexByDelete(int mSelectIndex)
		{
			selectProfileIndex -= mSelectIndex;
			PlayerPrefs.SetInt ("selectProfileIndex", selectProfileIndex);		
		}

		/// <summary>
		/// Removes the first profile with the id and clears its image from the pool by url; an
		/// unknown id does nothing.
		/// </summary>
		public void RemoveProfile (string pfId)
		{
			for (int i = 0; i < this.profileDataBundle.Count; ++i) {
				if (pfId == this.profileDataBundle [i].pf_id) {
					Ralnerel.Util.ImageObjectPool.Clear (this.profileDataBundle [i].img_url);
					this.profileDataBundle.RemoveAt (i);
										
					return;
				}
			}
		}
				
		public void ProfileImgChange(bool mCheck, byte[] mImgData)
		{
			this.checkImgChange = mCheck;
			this.ImageDataByteArr = mImgData;
		}

		public void ProfileImgNull()
		{
			this.checkImgChange = false;
			this.ImageDataByteArr = null;
		}

		/// <summary>
		/// The response arrives later through AccountInfoResult, while the field is loaded from
		/// PlayerPrefs at once, before that response.
		/// </summary>
		public void ProfileDataSetup (BaseApiRequest.delegateCallBackEvent callBackEvent)
		{
			ApiRequestAccountInfo accountInfo = new ApiRequestAccountInfo (AccountInfoResult, callBackEvent);		
			PritevioPlatform.ApiRequestController.PostRequest (accountInfo);			
			this.selectProfileIndex = PlayerPrefs.GetInt ("selectProfileIndex");
		}
		
		/// <summary>
		/// Returns a new array, so callers cannot change the list through it, though its elements
		/// are the same objects.
		/// </summary>
		public ProfileData[] LoadProfileBundle ()
		{
					ProfileData[] profileDataArr = new ProfileData[profileDataBundle.Count];
					this.profileDataBundle.CopyTo (profileDataArr);
					return profileDataArr;
		}

		public void AccountInfoResult (ApiResultData aRd)
		{
					// The as cast yields null when aRd is another result type, and Success() then
					// throws NullReferenceException.
					AccountInfoResultData result = aRd as AccountInfoResultData;
					if (result.Success ()) {
							PDebug.Log("계정정보 불러오기 성공");
							List<string> tempPFIdList = new List<string>();
							// 프로필 갯수 변경에 따른 예외처리 구문
							for (int i = 0; i < this.profileDataBundle.Count; i++) {
									// Ids to drop are gathered first and removed in the next loop,
									// since removing here would shift the indices this loop walks.
									bool checkPFIdIsEmpty = true;
									string tempPFId = this.profileDataBundle[i].pf_id;
									for (int j = 0; j < result.profileDataArray.Length; j++) {
											string responsePFId = result.profileDataArray[j].pf_id;
											if (tempPFId == responsePFId) {
													checkPFIdIsEmpty = false;
											}
									}
									if (checkPFIdIsEmpty) {
											tempPFIdList.Add(tempPFId);
									}									
							}

							for (int i = 0; i < tempPFIdList.Count; i++)
							{
								RemoveProfile(tempPFIdList[i]);
								Debug.Log ("Remove : " + tempPFIdList[i]);
							}
							
							// 현재 프로필 데이터 리스트에 저장
							int idx = 0;
							// Hidden profiles are removed and don't use one of the 3 slots.
							// Existing profiles update in place so references stay valid.
							for (int i = 0; i < result.profileDataArray.Length; i++) {
									//숨겨진 프로필 패스
									if(result.profileDataArray[i].hidden == "1"){
										RemoveProfile(result.profileDataArray[i].pf_id);
										continue;
									}

									//최대 3개 아이디
									if(idx >= 3){
										continue;
									}

									string pfId = result.profileDataArray[i].pf_id;
									ProfileData pd = GetProfileData(pfId);
									if(pd!=null){
										pd.UpdateData(result.profileDataArray[i]);
									}else{
										this.profileDataBundle.Add (result.profileDataArray[i]);
									}
									idx++;
							}

							// OnProfileDataChange fires now and again as each started download
							// finishes.
							for (int i = 0; i < this.profileDataBundle.Count; i++) {
									if (!string.IsNullOrEmpty (this.profileDataBundle [i].img_url) && Ralnerel.Util.ImageObjectPool.Get (this.profileDataBundle [i].img_url) == null) {
											ImageDownLoadApi (this.profileDataBundle [i].img_url);
									}
							}	
							Messenger.Broadcast("OnProfileDataChange");
					} else if(result.res == "1"){
							Debug.Log("계정정보 불러오기 실패");
					}
		}

		/// <summary>
		/// Each call replaces this.www, but the coroutine holds its own reference, so an earlier
		/// download still completes and is pooled.
		/// </summary>
		public WWW ImageDownLoadApi (string url)
		{
					if (string.IsNullOrEmpty (url))
								return this.www;
						
					string strUrl = "http://" + url;
					this.www = new WWW (strUrl);					
					StartCoroutine (WaitForRequestTypeImageUrl (this.www, url));
					return this.www;
		}

		IEnumerator WaitForRequestTypeImageUrl (WWW www, string url)
		{	
					yield return www;	
					// Only successful downloads are pooled, as in ProfileImageController.
					if (www.error == null) {
								Ralnerel.Util.ImageObjectPool.Add (url, (Texture2D)www.texture);
								Messenger.Broadcast ("OnProfileDataChange");
					} else {
								Debug.Log (www.error);
					}
		}
		
		/// <summary>
		/// Returns false when the name is already used and true when it is free; the comparison is
		/// exact and case-sensitive.
		/// </summary>
		public bool CheckProfileNameOverlap(string profileName)
		{
			foreach (ProfileData p in this.profileDataBundle) {
				if (p.name == profileName) {
					PDebug.Log ("CheckProfileNameOverlap :  p.pf_id : " + p.pf_id + "//deletePfId : " + profileName);
					return false;									
				}
			}
			return true;	
		}
}
