using System;
using System.Linq;
using System.Net.Http;
using Server;
using UnityEngine;
using Object = UnityEngine.Object;
using Xunit;

namespace Game.Tests
{
	// Account, profile, shop and coupon jobs, run from the main scene as the start builds it, against the server stand-in.
	public class AccountShopCouponTests : EngineTest
	{
		ServiceServer server;

		// The start's scenes on a fresh server, run to the main scene.
		void Boot()
		{
			Environment.SetEnvironmentVariable("UNITY_SERVICE_URL", null);
			server = Program.PointAtThisMachine();
			Program.SetUpScenes();
			PopupUsageAgreement agreement = Shown<PopupUsageAgreement>();
			Click(agreement.btnConfirm, agreement, "OnClickConfirm");
			Run(() => Application.loadedLevelName == "DLA_Main");
			Settle();
		}

		public override void Dispose()
		{
			base.Dispose();
			if (server != null) server.Dispose();
			Environment.SetEnvironmentVariable("UNITY_SERVICE_URL", null);
		}

		static void Run(Func<bool> until)
		{
			Assert.True(EngineLoop.RunUntil(() => { System.Threading.Thread.Sleep(1); return until(); }, 10000));
		}

		// Lets the flows that follow a step (account info, the main scene again, its requests) and the page
		// slides run out, as a child's pace would.
		static void Settle()
		{
			for (int i = 0; i < 120; i++) { System.Threading.Thread.Sleep(1); EngineLoop.Step(); }
		}

		// The view of that type once it is up.
		static T Shown<T>() where T : MonoBehaviour
		{
			T view = null;
			Run(() => (view = Object.FindObjectOfType<T>()) != null && view.gameObject.activeInHierarchy);
			return view;
		}

		// A click on the button, wired to the view's handler as the scene wires it (the plain prefab holds no event lists).
		static void Click(Component button, MonoBehaviour view, string handler)
		{
			Click(button.gameObject, view, handler);
		}

		// Text typed into the input, its change wired to the view's handler as the scene wires it.
		static void Enter(UIInput input, MonoBehaviour view, string handler, string text)
		{
			input.onChange.Clear();
			input.onChange.Add(new EventDelegate(view, handler));
			input.value = text;
		}

		// The sign-up popup from the account page, filled in, both agreements checked, sent.
		static PopupSignUp SignUp(string email, string password)
		{
			PopupLoginInfo info = (PopupLoginInfo)PritevioPlatform.PopupManager.PageModalController.Show("Popup_LoginInfo");
			Click(info.GuestButton, info, "OnClickSignUp");
			PopupSignUp signUp = Shown<PopupSignUp>();
			Enter(signUp.inputEmail, signUp, "OnClickEmailText", email);
			Enter(signUp.inputPassWord, signUp, "OnClickPassWordText", password);
			signUp.OnClickCheckBox(signUp.cbTermsAgreeObj.gameObject);
			signUp.OnClickCheckBox(signUp.cbPersonalAgreeObj.gameObject);
			Click(signUp.btnStart, signUp, "OnClickSignUpButton");
			Run(() => AlertText() != null || PritevioPlatform.GetAccountManager().GetEmail() == email);
			Settle();
			return signUp;
		}

		// A profile added from the selector's first empty cell.
		static void AddProfile(string name)
		{
			PopupProfileSelector selector = (PopupProfileSelector)PritevioPlatform.PopupManager.PageModalController.Show("Popup_Profile_Selector");
			Settle();
			selector.OnClickSelect(selector.cells[PritevioPlatform.GetAccountManager().GetProfileManager().GetProfileCount()].gameObject);
			PopupProfileCreate create = Shown<PopupProfileCreate>();
			Settle();
			Enter(create.inputName, create, "OnClickChangeNameText", name);
			Click(create.labelBirth, create, "OnClickBirth");
			PopupDatePicker date = Shown<PopupDatePicker>();
			Settle();
			Click(date.gameObject, date, "OnClickOkButton");
			Click(create.labelGender, create, "OnClickGender");
			PopupGenderPicker gender = Shown<PopupGenderPicker>();
			gender.OnClickCheckToggleBox(gender.objSelectArray[0]);
			Click(gender.gameObject, gender, "OnClickButtonComplete");
			Click(create.btnComplete, create, "OnClickCompleteButton");
			Settle();
		}

		// A coupon the service made for this account, as its operator would.
		string NewCoupon()
		{
			return (string)Post(server, "slp.coupon.create")["coupon_code"];
		}

		static void EnterCoupon(PopupInputCoupon input, string code)
		{
			Enter(input.inputCouponNumber, input, "GetInputBoxText", code);
			input.inputCouponNumber.onSubmit.Clear();
			input.inputCouponNumber.onSubmit.Add(new EventDelegate(input, "SubmitInputText"));
			input.inputCouponNumber.Submit();
		}

		// Guest join: agreeing on first start makes a guest account, logs it in, reads its profiles.
		[Fact]
		public void GuestJoinsFromTheUsageAgreement()
		{
			Boot();
			Assert.True(PritevioPlatform.GetAccountManager().IsGuestIdMember());
			Assert.Equal("guest", PritevioPlatform.GetAccountManager().GetProfileManager().GetSelectedProfile().name);
		}

		// Sign-up from the account page turns the guest into a member (a malformed email is refused first);
		// the login popup then refuses a wrong password and takes the right one.
		[Fact]
		public void SignUpThenLogInWithAWrongAndTheRightPassword()
		{
			Boot();
			AccountManager account = PritevioPlatform.GetAccountManager();
			PopupSignUp signUp = SignUp("mum.example.com", "secret12");
			Assert.Equal("Please enter a valid email.", AlertText());
			Assert.True(account.IsGuestIdMember());
			Enter(signUp.inputEmail, signUp, "OnClickEmailText", "mum@example.com");
			Click(signUp.btnStart, signUp, "OnClickSignUpButton");
			Run(() => account.GetEmail() == "mum@example.com");
			Assert.False(account.IsGuestIdMember());

			string token = account.GetAccessToken();
			PopupLogin login = (PopupLogin)PritevioPlatform.PopupManager.PopupController.Show("Popup_Login");
			Enter(login.inputEmail, login, "GetEmailText", "mum@example.com");
			Enter(login.inputPassWord, login, "GetPassWordText", "wrong123");
			Click(login.btnLogin, login, "OnClickEmailLogin");
			Run(() => !login.gameObject.activeInHierarchy);
			Assert.Equal(token, account.GetAccessToken());

			login = (PopupLogin)PritevioPlatform.PopupManager.PopupController.Show("Popup_Login");
			Enter(login.inputEmail, login, "GetEmailText", "mum@example.com");
			Enter(login.inputPassWord, login, "GetPassWordText", "secret12");
			Click(login.btnLogin, login, "OnClickEmailLogin");
			Run(() => account.GetAccessToken() != token);
		}

		// Password change from the options page: a wrong old password is refused, the right one changes it.
		[Fact]
		public void PasswordChangeRefusesAWrongOldPassword()
		{
			Boot();
			SignUp("dad@example.com", "secret12");
			PopupOption option = (PopupOption)PritevioPlatform.PopupManager.PageModalController.Show("Popup_Option");
			Click(option.gameObject, option, "OnClickChangePassword");
			PopupChangePassword change = Shown<PopupChangePassword>();
			Enter(change.valueOldPassword, change, "GetOldPassword", "wrong123");
			Enter(change.valueNewPassword, change, "GetNewPassword", "secret34");
			Enter(change.valueCheckNewPassword, change, "GetCheckNewPassword", "secret34");
			Click(change.btnChange, change, "OnClickChangePassword");
			Assert.Equal("The current password is wrong.", AlertText());

			Enter(change.valueOldPassword, change, "GetOldPassword", "secret12");
			Click(change.btnChange, change, "OnClickChangePassword");
			Run(() => PritevioPlatform.GetAccountManager().GetPassword() == "secret34");
			Assert.Equal("Your password has been changed.", AlertText());
		}

		// Password reissue from the login popup: an unknown email is told so, a member's gets a new password sent.
		[Fact]
		public void PasswordReissueForAnUnknownAndAKnownEmail()
		{
			Boot();
			SignUp("gran@example.com", "secret12");
			PopupLogin login = (PopupLogin)PritevioPlatform.PopupManager.PopupController.Show("Popup_Login");
			Click(login.btnFindPwd, login, "OnClickPasswordReissue");
			PopupReissuePassword reissue = Shown<PopupReissuePassword>();
			Enter(reissue.inputEmail, reissue, "GetEmailText", "nobody@example.com");
			Click(reissue.btnLogin, reissue, "OnClickPasswordReissue");
			Run(() => AlertText() == "No account uses this email.");

			Enter(reissue.inputEmail, reissue, "GetEmailText", "gran@example.com");
			Click(reissue.btnLogin, reissue, "OnClickPasswordReissue");
			Run(() => AlertText() == "A new password has been sent to your email.");
		}

		// Profile create from the selector's empty cells: a guest is sent to sign up instead; a member's profiles
		// are added one after another.
		[Fact]
		public void ProfileCreateFromTheSelector()
		{
			Boot();
			PopupProfileSelector selector = (PopupProfileSelector)PritevioPlatform.PopupManager.PageModalController.Show("Popup_Profile_Selector");
			Settle();
			selector.OnClickSelect(selector.cells[1].gameObject);
			Assert.Equal("Sign up to add more profiles.", AlertText());

			SignUp("aunt@example.com", "secret12");
			AddProfile("Mina");
			AddProfile("Joon");
			ProfileManager profiles = PritevioPlatform.GetAccountManager().GetProfileManager();
			Assert.Equal(new[] { "guest", "Mina", "Joon" }, profiles.LoadProfileBundle().Select(p => p.name));
		}

		// Profile select, modify and delete from the selector: selecting a cell changes the selected profile;
		// in edit mode a cell opens the modify popup, where a rename enables Complete and delete asks first (cancel
		// keeps the profile).
		[Fact]
		public void ProfileSelectModifyAndDelete()
		{
			Boot();
			SignUp("niece@example.com", "secret12");
			AddProfile("Mina");
			ProfileManager profiles = PritevioPlatform.GetAccountManager().GetProfileManager();
			PopupProfileSelector selector = (PopupProfileSelector)PritevioPlatform.PopupManager.PageModalController.Show("Popup_Profile_Selector");
			Settle();
			selector.OnClickSelect(selector.cells[0].gameObject);
			Assert.Equal("guest", profiles.GetSelectedProfile().name);

			Click(selector.editContainer, selector, "OnClickEdit");
			selector.OnClickSelect(selector.cells[1].gameObject);
			PopupProfileModify modify = Shown<PopupProfileModify>();
			Settle();
			Enter(modify.inputName, modify, "OnClickChangeNameText", "Minji");
			Click(modify.btnComplete, modify, "OnClickCompleteButton");
			Run(() => profiles.LoadProfileBundle()[1].name == "Minji");

			Click(selector.editContainer, selector, "OnClickEdit");
			selector.OnClickSelect(selector.cells[1].gameObject);
			modify = Shown<PopupProfileModify>();
			Settle();
			Click(modify.gameObject, modify, "OnClickDeleteButton");
			Click(Alert().buttonLabels[0].transform.parent.gameObject, Alert(), "OnClickLeftButton");
			Settle();
			Assert.Equal(2, profiles.GetProfileCount());
			Click(modify.gameObject, modify, "OnClickDeleteButton");
			Click(Alert().buttonLabels[1].transform.parent.gameObject, Alert(), "OnClickRightButton");
			Run(() => profiles.GetProfileCount() == 1);
		}

		// Coupon entry from the coupon page: a short code leaves it unchecked, an unknown one is refused,
		// the service's own is used, listed as the account's on a card, and the card opens its details,
		// whose use button is refused for the coupon already used.
		[Fact]
		public void CouponEnteredOnTheCouponPage()
		{
			Boot();
			SignUp("uncle@example.com", "secret12");
			string code = NewCoupon();
			PageCoupon page = (PageCoupon)PritevioPlatform.GetRalnerelPopupManager().GetRalnerelPageModalController().Show("Popup_Page_Coupon");
			Click(page.gameObject, page, "OnClickAddCoupon");
			PopupInputCoupon input = Shown<PopupInputCoupon>();
			EnterCoupon(input, "abcd1234");
			Assert.False(input.checkCouponNumber);

			EnterCoupon(input, "ZZZZ2222ZZZZ2222");
			Assert.Equal("ZZZZ-2222-ZZZZ-2222", input.inputCouponNumber.value);
			Click(input.btnOk, input, "OnClickUseCoupon");
			Run(() => AlertText() == "This coupon cannot be used.");

			EnterCoupon(input, code.ToLower());
			Click(input.btnOk, input, "OnClickUseCoupon");
			Run(() => AlertText() == "The coupon has been registered.");
			Assert.Equal(code, PritevioPlatform.GetCouponManager().ListCouponData.Single().couponCode);

			ClickAlertCenterButton();
			// The card of the service's episode coupon shows the episode, its end date and the days left.
			CouponCardUI card = page.wrap.transform.GetChild(0).GetComponent<CouponCardUI>();
			Assert.True(card.gameObject.activeSelf);
			Assert.True(card.imageUI.imageTypeArr[1].activeSelf);
			Assert.StartsWith(DateTime.Now.AddDays(30).ToString("yyyy-MM-dd"), card.textUILabelArr[3].text);
			Assert.Equal("29 days left", card.textUILabelArr[4].text);
			// With three more coupons entered, the page shows a card for each of the four.
			for (int i = 0; i < 3; i++)
			{
				Settle();
				Click(page.gameObject, page, "OnClickAddCoupon");
				input = Shown<PopupInputCoupon>();
				EnterCoupon(input, NewCoupon());
				Click(input.btnOk, input, "OnClickUseCoupon");
				Run(() => AlertText() == "The coupon has been registered.");
				ClickAlertCenterButton();
			}
			Assert.Equal(4, page.wrap.GetComponentsInChildren<CouponCardUI>().Count(c => c.textUILabelArr[4].text == "29 days left"));
			Click(card, card, "OnClickOpenDetailCoupon");
			PopupInfoCoupon info = Shown<PopupInfoCoupon>();
			Assert.Equal(code, info.couponCardData.couponData.couponCode);
			Assert.Equal("29 days left", info.textArr[5].text);
			Settle();
			Assert.Null(AlertText());
			Click(info.bottomButton, info, "OnClickOkButton");
			Run(() => AlertText() == "This coupon cannot be used.");
		}

		// A code entered, then corrected in the field before the tap: the code shown is the one used.
		[Fact]
		public void TheCouponCodeCorrectedInTheFieldIsTheOneUsed()
		{
			Boot();
			SignUp("aunt@example.com", "secret12");
			string code = NewCoupon();
			PageCoupon page = (PageCoupon)PritevioPlatform.GetRalnerelPopupManager().GetRalnerelPageModalController().Show("Popup_Page_Coupon");
			Click(page.gameObject, page, "OnClickAddCoupon");
			PopupInputCoupon input = Shown<PopupInputCoupon>();
			EnterCoupon(input, "ZZZZ2222ZZZZ2222");
			Enter(input.inputCouponNumber, input, "GetInputBoxText", code);
			Click(input.btnOk, input, "OnClickUseCoupon");
			Run(() => AlertText() == "The coupon has been registered.");
			Assert.Equal(code, PritevioPlatform.GetCouponManager().ListCouponData.Single().couponCode);
		}

		// Shop: a guest is warned before buying; a member's pass waits for the parents' lock (a wrong answer keeps
		// it shut), goes to the store, which answers unpaid, so the purchase history brings no pass.
		[Fact]
		public void ShopPurchaseStaysUnpaid()
		{
			Boot();
			PopupShop shop = (PopupShop)PritevioPlatform.PopupManager.PageModalController.Show("Popup_Shop_s3");
			Settle();
			ShopProductCell cell = shop.cellRoot.GetComponentsInChildren<ShopProductCell>()[0];
			Click(cell, cell, "OnClick");
			Assert.Equal("Purchases made as a guest may be lost. Sign up first?", AlertText());

			SignUp("cousin@example.com", "secret12");
			shop = (PopupShop)PritevioPlatform.PopupManager.PageModalController.Show("Popup_Shop_s3");
			Settle();
			cell = shop.cellRoot.GetComponentsInChildren<ShopProductCell>()[0];
			Click(cell, cell, "OnClick");
			PopupKidsLock parentsLock = Shown<PopupKidsLock>();
			string[] sum = parentsLock.questionLabel.text.Split(" x ");
			parentsLock.answerInput.value = "1";
			Click(parentsLock, parentsLock, "OnClickConfirm");
			Assert.True(parentsLock.gameObject.activeInHierarchy);
			Assert.Null(ProgressIndicatorController.Instance.currentProgressIndicator);

			parentsLock.answerInput.value = (int.Parse(sum[0]) * int.Parse(sum[1])).ToString();
			Click(parentsLock, parentsLock, "OnClickConfirm");
			Assert.NotNull(ProgressIndicatorController.Instance.currentProgressIndicator);
			Run(() => ProgressIndicatorController.Instance.currentProgressIndicator == null);

			PritevioPlatform.FlowController.NextFlow(FlowName.purchase_history);
			Run(() => FlowController.currentFlowName != FlowName.purchase_history);
			PurchaseManager purchases = PritevioPlatform.GetPurchaseManager();
			Assert.Empty(purchases.ListPurchaseHistoryData);
			Assert.Equal("Pass_upgrade", purchases.PurchaseHistoryController.GetSeasonPassDay());
			Assert.Empty(purchases.ListEpisodePermissionData);
		}

		// Point info and coupon register, each through its request class and ApiRequestController.
		[Fact]
		public void PointInfoAndCouponRegisterAnswerIntoTheirResultData()
		{
			Boot();
			ApiResultData answer = null;
			PritevioPlatform.PostRequest(new ApiRequestPointInfo(r => answer = r));
			Run(() => answer != null);
			var point = (CheckPointResultData)answer;
			Assert.True(point.Success());
			Assert.Equal(PritevioPlatform.GetAccountManager().GetAccountId(), point.account_id);
			Assert.True(int.Parse(point.POINT) >= 0);

			answer = null;
			PritevioPlatform.PostRequest(new ApiRequestCouponRegister("AAAABBBBCCCCDDDD", r => answer = r));
			Run(() => answer != null);
			Assert.False(((CouponRegisterResultData)answer).IsSuccessRegi());

			answer = null;
			PritevioPlatform.PostRequest(new ApiRequestCouponRegister(NewCoupon(), r => answer = r));
			Run(() => answer != null);
			Assert.True(((CouponRegisterResultData)answer).IsSuccessRegi());
		}

		// Leaving from the options page: the member's leave button opens the leave popup (cancel keeps the member);
		// confirming sends the reason and logs out to the usage agreement; on the next start the server no longer
		// logs in the account the device keeps, so the agreement shows again.
		[Fact]
		public void LeavingFromTheOptionsPageThenTheNextStartShowsTheUsageAgreement()
		{
			Boot();
			SignUp("leaver@example.com", "secret12");
			PopupOption option = (PopupOption)PritevioPlatform.PopupManager.PageModalController.Show("Popup_Option");
			GameObject leaveButton = option.objButtonArray[1];
			Assert.True(leaveButton.activeInHierarchy);
			Click(leaveButton, option, "OnClickLeave");
			PopupLeave leave = Shown<PopupLeave>();
			Click(leave.gameObject, leave, "OnClickCancel");
			Run(() => !leave.gameObject.activeInHierarchy);
			Assert.True(PritevioPlatform.GetAccountManager().IsCheckLoginRecord());

			Click(leaveButton, option, "OnClickLeave");
			leave = Shown<PopupLeave>();
			leave.inputReason.value = "We moved";
			Click(leave.gameObject, leave, "OnClickConfirm");
			Shown<PopupUsageAgreement>();
			Assert.False(PritevioPlatform.GetAccountManager().IsCheckLoginRecord());

			Restart();
			Shown<PopupUsageAgreement>();
			Assert.False(PritevioPlatform.GetAccountManager().IsCheckLoginRecord());
		}

		// Profile photo from the gallery in the modify popup: the device answers with the photo it holds, the
		// edit uploads it, the server keeps it for the profile, and the header shows the selected profile's new picture.
		[Fact]
		public void ProfilePhotoFromTheGalleryIsUploadedAndShownInTheHeader()
		{
			// A fresh start: the app's files folder under its own data folder, a new native bridge and receiver.
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", System.IO.Path.Combine(dataPath, "files"));
			NewDevice();
			Boot();
			SignUp("pic@example.com", "secret12");
			Texture2D photo = new Texture2D(2, 3);
			photo.SetPixel(1, 2, Color.red);
			System.IO.File.WriteAllBytes(System.IO.Path.Combine(Application.temporaryCachePath, "photo"), photo.EncodeToPNG());

			PopupProfileSelector selector = (PopupProfileSelector)PritevioPlatform.PopupManager.PageModalController.Show("Popup_Profile_Selector");
			Settle();
			Click(selector.editContainer, selector, "OnClickEdit");
			selector.OnClickSelect(selector.cells[0].gameObject);
			PopupProfileModify modify = Shown<PopupProfileModify>();
			Settle();
			Click(modify.uITexture, modify, "OnClickProfileImg");
			Click(modify.objImgSeletor, modify, "OnClickGallery");
			GameObject.Find("NativePluginMessageReceiver").SendMessage("OnFinishMediaActivityAction");
			Click(modify.btnComplete, modify, "OnClickCompleteButton");
			Run(() => !modify.gameObject.activeInHierarchy);
			UITexture header = Object.FindObjectOfType<HeaderProfileView>().GetComponent<UITexture>();
			Assert.Equal(Color.red, ((Texture2D)header.mainTexture).GetPixel(1, 2));

			ProfileManager profiles = PritevioPlatform.GetAccountManager().GetProfileManager();
			string url = null;
			profiles.ProfileDataSetup(r => url = profiles.GetSelectedProfile().img_url);
			Run(() => url != null);
			Texture2D stored = new Texture2D(1, 1);
			using (HttpClient http = new HttpClient()) stored.LoadImage(http.GetByteArrayAsync("http://" + url).Result);
			Assert.Equal(Color.red, stored.GetPixel(1, 2));
			Ralnerel.Util.ImageObjectPool.Clear();
		}

		// Profile create with the pickers: the birth date from the wheels where they stop (years from 2000) and the
		// gender from its check boxes (completing with none checked gives none) enable Complete and reach the server
		// with the new profile.
		[Fact]
		public void ProfileCreateWithTheDateAndGenderPickers()
		{
			Boot();
			SignUp("pick@example.com", "secret12");
			PopupProfileSelector selector = (PopupProfileSelector)PritevioPlatform.PopupManager.PageModalController.Show("Popup_Profile_Selector");
			Settle();
			selector.OnClickSelect(selector.cells[1].gameObject);
			PopupProfileCreate create = Shown<PopupProfileCreate>();
			Settle();
			Enter(create.inputName, create, "OnClickChangeNameText", "Hana");

			Click(create.labelBirth, create, "OnClickBirth");
			PopupDatePicker date = Shown<PopupDatePicker>();
			Settle();
			MonthItemPrefabData year = date.childYear.transform.GetChild(1).GetComponent<MonthItemPrefabData>();
			MonthItemPrefabData month = date.childMonth.transform.GetChild(1).GetComponent<MonthItemPrefabData>();
			MonthItemPrefabData day = date.childDay.transform.GetChild(2).GetComponent<MonthItemPrefabData>();
			Assert.InRange(int.Parse(year.numberTargetText.text), 2000, DateTime.Today.Year);
			string birthday = string.Format("{0}-{1:D2}-{2:D2}", year.numberTargetText.text, month.number, day.number);
			date.childYear.CenterOn(year.transform);
			date.childMonth.CenterOn(month.transform);
			date.childDay.CenterOn(day.transform);
			Click(date.gameObject, date, "OnClickOkButton");

			Click(create.labelGender, create, "OnClickGender");
			PopupGenderPicker gender = Shown<PopupGenderPicker>();
			Click(gender.gameObject, gender, "OnClickButtonComplete");
			Assert.Equal(string.Empty, create.serverApiParameterGender);
			Click(create.labelGender, create, "OnClickGender");
			gender.OnClickCheckToggleBox(gender.objSelectArray[1]);
			Click(gender.gameObject, gender, "OnClickButtonComplete");

			Click(create.btnComplete, create, "OnClickCompleteButton");
			ProfileManager profiles = PritevioPlatform.GetAccountManager().GetProfileManager();
			Run(() => profiles.GetProfileCount() == 2);
			string url = null;
			profiles.ProfileDataSetup(r => url = string.Empty);
			Run(() => url != null);
			Assert.Equal(birthday, profiles.LoadProfileBundle()[1].birthday);
			Assert.Equal("f", profiles.LoadProfileBundle()[1].gender);
		}

		// A new install on a device that keeps the member's account: the start logs it in again without
		// asking the usage agreement.
		[Fact]
		public void ANewInstallLogsInWithTheAccountTheDeviceKeeps()
		{
			Boot();
			SignUp("gran@example.com", "secret12");
			Reinstall();
			Run(() => PritevioPlatform.GetAccountManager() != null && PritevioPlatform.GetAccountManager().GetEmail() == "gran@example.com" && Application.loadedLevelName == "DLA_Main");
			Assert.Null(Object.FindObjectOfType<PopupUsageAgreement>());
		}
	}
}
