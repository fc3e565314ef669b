/// <summary>
/// Every endpoint is formed by joining API_URL with a path, so the base must end in a slash.
/// </summary>
public class ConstAPIUrl 
{ 
    public const string API_URL = "https://api.learnplatform.example/";

	/// <summary>
	/// Endpoints for this learning app; some paths use slash routes and others dotted names.
	/// </summary>
	public struct DLA 
	{ 
		/**
		 * <h3>기능</h3>
        	최신 어플리캐이션 버전조회
			 
		 <h3>파라미터</h3>
	        filter _ObjectList<BFormFilter>					X
	        search _JsonObject	
             {
                   appId : 앱아이디
                 ,   device :  device구분자 
             }
        <h3>결과값</h3>
             {
                "result": {
                    "code": "success",
                    "msg": "success",
                    "flag": "I"
                },
                "data": {
                    "appId": "1000000001",
                    "device": "android",
                    "app_version": "1",
                    "app_nm": "teathe easy academy",
                    "store_url": "",
                    "mod_date": "2015-10-01 00:00"
                }
            }

		 		 */ 
		 public const string APP_VERSION_CHECK = API_URL + "sdla/app/ver"; //slp.dlaAppVersion
		 
		 //제품리스트.
		 public const string PRODUCT_LIST = API_URL + "slp.dlaProductList";
		 
		 //액션로그.
		 public const string ACTION_LOG = API_URL + "sdla/action/log";
		 
		 //에피소드 플레이 히스토리
		 public const string PLAY_HISTORY = API_URL + "sdla/episode/episodePlayHistory";

		 //로테이션 에피소드 조회
		 public const string ROTATION_PLAY_LIST = API_URL + "sdla/episode/categoryRotationList";

		 //로테이션 에피소드 보상 받기
		 public const string ROTATION_REWORD_REQUEST = API_URL + "sdla/episode/categoryRotationRewardRequest";

		 //로테이션 에피소드 보상 받을 수 있는지 체크(NUC에서 미션 진행 중 체크로 대체가능)
		 public const string ROTATION_REWORD_HISTORY = API_URL + "sdla/episode/categoryRotationRewardHistory";

		 //플레이가 가장 많은 에피소드 가져오기
		 public const string TOP_RANK_EPISODE_PLAY = API_URL + "sdla/episode/getTopRankEpisodePlay";

		 //에피소드 권한체크.
		 public const string EPISODE_PERM_LIST = API_URL + "sdla/episode/permlist"; 

		 //상품 구매
		 public const string BUY_PRODUCT = API_URL + "sdla/buy/buyProduct";  //slp.dlaBuy
		
		 //퀘스트 리스트
		 public const string QUEST_LIST = API_URL + "sdla/quest/questRequestList";

		 //퀘스트 완료 요청
		 public const string QUEST_REQUEST = API_URL + "sdla/quest/questRequest";
	}

    /// <summary>
    /// Account, point, purchase history and coupon endpoints shared across the platform apps.
    /// </summary>
    public struct Platform
    {
        //계정 생성.
        public const string ACCOUNT_CREATE = API_URL + "slp.user.account.create";

        //회원가입 시, 중복 체크.
        public const string CHECK_SIGNUP_PATH= API_URL + "slp.user.account.chk.signup.path";

        //계정 로그인(일반)
        public const string ACCOUNT_LOGIN = API_URL + "slp.user.account.login";

        //계정 암호 찾기.
        public const string ACCOUNT_FORGOT_PASSWORD = API_URL + "slp.user.account.forgot.password";

        //계정 회원 정보
        public const string ACCOUNT_INFO = API_URL + "slp.user.account.get.info";

        //계정 회원정보 수정
        public const string PROFILE_ADD= API_URL + "slp.user.account.profile.add";

        //계정 프로필 삭제
        public const string PROFILE_DELETE = API_URL + "slp.user.account.profile.delete";

        //계정 프로필 수정
        public const string PROFILE_EDIT = API_URL + "slp.user.account.profile.edit";

        //계정 탈퇴요청
        public const string ACCOUNT_SECESSION = API_URL + "slp.user.account.secession";

        //로그인 비밀번호 변경 요청
        public const string LOGIN_PASSWORD_CHANGE = API_URL + "slp.user.login.account.password.change";

        //멤버 프로필 이미지 변경
        public const string PROFILE_IMGUPLOAD = API_URL + "slp.user.account.profile.img.upload";

        //포인트 조회하기
        public const string CHECK_POINT = API_URL + "slp.user.get.my.point";

        //게스트 계정으로 회원가입 하기
        public const string JOIN_GUEST_MEMBER = API_URL + "slp.user.account.new.email.pwd";

        //구매 이력 조회하기
        public const string PURCHASE_HISTORY = API_URL + "sdla/buy/buyHistory";

        //쿠폰 생성(어드민)
        public const string COUPON_CREATE = API_URL + "slp.coupon.create";

        //쿠폰 조회 
        public const string COUPON_LIST = API_URL + "slp.coupon.list";

        //쿠폰 사용
        public const string COUPON_USE= API_URL + "slp.coupon.use";

        //내 쿠폰 등록
        public const string COUPON_MYCOUPONREGISTER= API_URL + "slp.coupon.myCouponRegi";

        //내 쿠폰 내역 조회 (등록/사용/만료)
        public const string COUPON_MYCOUPONLIST= API_URL + "slp.coupon.myCouponList";

        //내 쿠폰 사용 내역 조회
        public const string COUPON_USEHISTORY= API_URL + "slp.coupon.myCouponUseHistory";
    }
}
