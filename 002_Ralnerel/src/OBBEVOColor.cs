using UnityEngine;

/// <summary>
/// Holds the shared palette as static data. The instance constructor adds nothing, and all members
/// are used statically.
/// </summary>
public class OBBEVOColor {
	public OBBEVOColor(){}

	/// <summary>
	/// Unity stores enum fields by their underlying integer. Inserting or reordering members shifts
	/// the numbers of everything after them, which changes values already saved in scenes and
	/// prefabs. Add new members at the end.
	/// </summary>
	public enum PlatformColor
	{
		levelTag0,		//옅은 보라색 #9d81eb
		levelTag1,		//연 두 #a0c82d
		levelTag2,		//파스텔블루 #54c2ef
		levelTag3,		//오렌지 #ffc000
		levelTag4,		//주황 #eb4e24
		levelTag5,		//핑크 #f45196 
		/// <summary>
		/// The six De entries all resolve to the same translucent white, one per level index, so
		/// callers can index them the same way as levelTag0–5.
		/// </summary>
		levelTagDe0,
		levelTagDe1,
		levelTagDe2,
		levelTagDe3,
		levelTagDe4,
		levelTagDe5,

		level0,		//옅은 보라색 #9d81eb
		level1,		//연 두 #a0c82d
		level2,		//파스텔블루 #54c2ef
		level3,		//오렌지 #ffc000
		level4,		//주황 #eb4e24
		level5,		//핑크 #f45196 

		
		levelBox0,		//옅은 보라색 #9d81eb
		levelBox1,		//연 두 #a0c82d
		levelBox2,		//파스텔블루 #54c2ef
		levelBox3,		//오렌지 #ffc000
		levelBox4,		//주황 #eb4e24
		levelBox5,		//핑크 #f45196 
		
		levelBG0,		//옅은 보라색 #9d81eb
		levelBG1,		//연 두 #a0c82d
		levelBG2,		//파스텔블루 #54c2ef
		levelBG3,		//오렌지 #ffc000
		levelBG4,		//주황 #eb4e24
		levelBG5,		//핑크 #f45196 
		
		point,
		heavy,			//회색 #424242
		normal,			//연한 회색 #cdcdcd
		light,			//흰색에 가까운 회색 #f0f0f0
		bgColor,		//게임배경색 #d4d4d4 (좌우 배경)
		
		dimColor,		//dim 처리시 어둡게 처리되어 나타나는 색상 #000000, 알파 80%
		white,			//퍼피 전용 색상 #ffffff
		shadow,			//그림자 색상 #000000, 알파 20%
		BGShadow,		//"게임배경색" 바텀 그림자 색상 #fef9ee
		whiteShadow,	//흰글씨 메뉴 그림자 색상

		black,			//퍼피 전용 색상 #000000
		
		red,			//퍼피 전용 색상 #ff4411
		green,			//퍼피 전용 색상 #79dd03
		blue,			//#1a79da
		
		shopItem00,		//옅은 보라색 #9d81eb
		shopItem01,		//연 두 #a0c82d 
		shopItem02,		//파스텔블루 #54c2ef
		shopItem03,		//오렌지 #ffc000
		shopItem04,		//주황 #eb4e24
		shopItem05,		//베이지 #8c7860 
		shopItemComming00,		//옅은 보라색 #9d81eb
		shopItemComming01,		//연 두 #a0c82d 
		shopItemComming02,		//파스텔블루 #54c2ef
		shopItemComming03,		//오렌지 #ffc000
		shopItemComming04,		//주황 #eb4e24
		shopItemComming05,		//베이지 #8c7860 
		shopItemUsing00,
		shopItemUsing01,
		shopItemUsing02,
		shopItemUsing03,
		shopItemUsing04,
		shopItemUsing05,
		
		yellow,			//#ffff00
		inputBox,		//입력창 바탕색 #fef9ee
		
		iconColor01,	// 분홍색 #f44a71 rgb(244, 74, 113)
		iconColor02,	// 불포색 #ff9b00
		iconColor03,	// 하늘색 #49a6f4
		iconClose,		// 닫기아이콘색 #f2b81f
		
		btnTextColor,	// 파랑색 #4bb0de
		popupBtn01,		// 파랑색 #4bb0de
		popupBtn02,		// 주황색 #ec5a29
		
		menuBG,
		optionBG,		// 노랑색 #ffe7a1
		imgText,	// 갈색 #724109
		
		btnFaceBook, // 페이스북 버튼 색 #3b5999
		btnGoogle, 	// 구글 버튼 색 #e02f2f
		
		popupBG01,		// 팝업배경색1 #fd9a00
		popupBG02,		// 팝업배경색2 #ffd800
		popupBG03,		// 팝업배경색3 #ab28b6
		popupBG04,		// 팝업배경색4 #9c81ea

		easyLogin,			//광고 배너 없을 시 나오는 창에서 anmate 배경색 #757575

	}
	
	//Tag Color
	public static Color[] arrLevelTag = new Color[]{
		FloatColorValue(157, 129, 235, 255),
		FloatColorValue(160, 200, 45, 255),
		FloatColorValue(84, 194, 239, 255),
		FloatColorValue(255, 192, 0, 255),
		FloatColorValue(235, 78, 36, 255),
		FloatColorValue(244, 81, 150, 255)
	}
	;
	/// <summary>
	/// Alpha is (int)(255*0.4f) = 102, about 40% opacity, identical for all six entries. The array
	/// keeps the same length as the other level arrays so indices 0–5 line up.
	/// </summary>
	public static Color[] arrLevelTagDe = new Color[]{
		FloatColorValue(255, 255, 255, (int)(255*0.4f)),
		FloatColorValue(255, 255, 255, (int)(255*0.4f)),
		FloatColorValue(255, 255, 255, (int)(255*0.4f)),
		FloatColorValue(255, 255, 255, (int)(255*0.4f)),
		FloatColorValue(255, 255, 255, (int)(255*0.4f)),
		FloatColorValue(255, 255, 255, (int)(255*0.4f))
	}
	;
	//불투명
	public static Color[] arrLevel = new Color[]{
		FloatColorValue(157, 129, 235, 255),
		FloatColorValue(160, 200, 45, 255),
		FloatColorValue(84, 194, 239, 255),
		FloatColorValue(255, 192, 0, 255),
		FloatColorValue(235, 78, 36, 255),
		FloatColorValue(244, 81, 150, 255)
	}
	;
	
	/// <summary>
	/// The four level arrays hold identical values but are separate instances. Changing one entry
	/// here does not affect tags, level or BG colors.
	/// </summary>
	public static Color[] arrLevelBox = new Color[]{
	
		FloatColorValue(157, 129, 235, 255),
		FloatColorValue(160, 200, 45, 255),
		FloatColorValue(84, 194, 239, 255),
		FloatColorValue(255, 192, 0, 255),
		FloatColorValue(235, 78, 36, 255),
		FloatColorValue(244, 81, 150, 255)
	}
	;
	
	
	//불투명
	public static Color[] arrLevelBG = new Color[]{
		FloatColorValue(157, 129, 235, 255),
		FloatColorValue(160, 200, 45, 255),
		FloatColorValue(84, 194, 239, 255),
		FloatColorValue(255, 192, 0, 255),
		FloatColorValue(235, 78, 36, 255),
		FloatColorValue(244, 81, 150, 255)
	}
	;


	//색상 변수 모음
	public static Color pointColor 		= FloatColorValue(255, 92, 48, 255);
	public static Color heavyColor 		= FloatColorValue(66, 66, 66, 255);	//회색 #424242;
	public static Color normalColor 	= FloatColorValue(205, 205, 205, 255);	// 연한 회색 #cdcdcd;
	public static Color lightColor 		= FloatColorValue(240, 240, 240, 255);	//흰색에 가까운 회색 #f0f0f0
	/// <summary>
	/// Each channel is about 15% darker than the earlier beige, giving the neutral grey
	/// (212,212,212).
	/// </summary>
	public static Color BGColor 		= FloatColorValue(212, 212, 212, 255);	// rgb(237, 229, 215), #ede5d7 게임배경색 #ede7db -> #d4d4d4, 색상R,G,B 15% 씩 어둡게..
	
	/// <summary>
	/// Alpha 204 is 204/255 = 0.8, matching the 80% in the comment.
	/// </summary>
	public static Color DimColor 		= FloatColorValue(0, 0, 0, 204);	//dim 처리시 어둡게 처리되어 나타나는 색상 #000000, 알파 80%
	public static Color white 			= FloatColorValue(255, 255, 255, 255);	//puppy전용 색상 #ffffff
	/// <summary>
	/// Alpha 55 is 55/255, about 0.216, slightly above the 20% noted here. 51 would be exactly 20%.
	/// </summary>
	public static Color shadow 			= FloatColorValue(0, 0, 0, 55);	//그림자 색상 #000000 , 알파20%;
	/// <summary>
	/// Alpha 150 is about 0.59, so this color is semi-transparent even though the enum comment only
	/// lists the hex RGB.
	/// </summary>
	public static Color BGShadow 		= FloatColorValue(254, 249, 238, 150);	//게임 배경색 바텀 그림자 -> 앱 전체 배경 default; 색상 #fef9ee
	public static Color whiteShadow 	= FloatColorValue(255, 255, 255, 204);	//흰글씨 메뉴 그림자 색상	 
	
	public static Color black 			= FloatColorValue(0, 0, 0, 255);	//puppy전용 색상 #000000
	
	public static Color red 			= FloatColorValue(255, 68, 17, 255);	//puppy전용 색상 #ff4411
	public static Color green 			= FloatColorValue(121, 221, 3, 255);	//puppy전용 색상 #79dd03
	/// <summary>
	/// #1a79da is (26,121,218).
	/// </summary>
	public static Color blue 			= FloatColorValue(26, 121, 218, 255);	//#2c66d3-> #1a79da
	
	//상점 아이템
	public static Color[] arrShop = new Color[]{
		FloatColorValue(157, 129, 235, 255), // #9d81eb
		FloatColorValue(160, 200, 45, 255), // #a0c82d
		FloatColorValue(84, 194, 239, 255), // #54c2ef
		FloatColorValue(255, 192, 0, 255), // #ffc000
		FloatColorValue(235, 78, 36, 255), // #eb4e24
		FloatColorValue(140, 120, 96, 255), // #8c7860
	
	}
	;
	//거래 불가 아이템
	public static Color[] arrShopComming = new Color[]{
		FloatColorValue(157, 129, 235, (int)(255*0.8f)), // 9d81eb -> 80
		FloatColorValue(160, 200, 45, (int)(255*0.8f)), // #a0c82d
		FloatColorValue(84, 194, 239, (int)(255*0.8f)), // 54c2ef
		FloatColorValue(255, 192, 0, (int)(255*0.8f)), //#ffc000
		FloatColorValue(235, 78, 36, (int)(255*0.8f)), // #eb4e24
		FloatColorValue(140, 120, 96, (int)(255*0.8f)), //8c7860
	
	}
	;
	//적용 중인 아이템
	public static Color[] arrShopUsing = new Color[]{
		FloatColorValue(100, 90, 80, (int)(255*0.8f)),
		FloatColorValue(100, 90, 80, (int)(255*0.8f)),
		FloatColorValue(100, 90, 80, (int)(255*0.8f)),
		FloatColorValue(100, 90, 80, (int)(255*0.8f)),
		FloatColorValue(100, 90, 80, (int)(255*0.8f)),
		FloatColorValue(100, 90, 80, (int)(255*0.8f)),
	
	}
	;
	
	//테스트 및 임시용 컬러들
	public static Color yellow 			= FloatColorValue(255, 255, 0, 255);	//#ffff00

	public static Color inputBox 		= FloatColorValue(254, 249, 238, 255);	// 입력창 바탕색 #fef9ee
	
	
	//Menu Icon Color
	public static Color iconColor01 		= FloatColorValue(244, 74, 113, 255);	// 분홍색 #f44a71
	public static Color iconColor02 		= FloatColorValue(255, 155, 0, 255);	// 불포색 #ff9b00
	public static Color iconColor03 		= FloatColorValue(73, 166, 244, 255);	// 하늘색 #49a6f4
	public static Color iconClose 		= FloatColorValue(242, 184, 31, 255);	// 닫기아이콘색 #f2b81f
	
	//Popup Color
	//popup btn color
	public static Color btnTextColor 		= FloatColorValue(75, 176, 222, 255);	// 파랑색 #4bb0de
	
	//popup btn color
	public static Color popupBtn01 		= FloatColorValue(75, 176, 222, 255);	// 파랑색 #4bb0de
	public static Color popupBtn02 		= FloatColorValue(236, 90, 41, 255);	// 주황색 #ec5a29
	
	//메뉴 바탕색
	public static Color menuBG 		= FloatColorValue(75, 176, 222, 255);	// 파랑색 #4bb0de
	public static Color optionBG 		= FloatColorValue(255, 231, 161, 255);	// 노랑색 #ffe7a1
	
	public static Color imgText 		= FloatColorValue(114, 65, 9, 255);	// 갈색 #724109
	
	//버튼 바탕색
	//Facebook 버튼 색
	public static Color btnFaceBook 		= FloatColorValue(59, 89, 153, 255);	// 페이스북 버튼 색 #3b5999
	public static Color btnGoogle 		= FloatColorValue(224, 47, 47, 255);	// 구글 버튼 색 #e02f2f
	
	//팝업배경색
	public static Color[] arrPopupBG = new Color[]{
		FloatColorValue(253, 154, 0, 255),
		FloatColorValue(255, 216, 0, 255),
		FloatColorValue(171, 40, 182, 255),
		FloatColorValue(156, 129, 234, 255)
	}
	;

	/// <summary>
	/// Opaque mid grey (117,117,117).
	/// </summary>
	public static Color easyLogin 		= FloatColorValue(117, 117, 117, 255);	//광고 배너 없을 시 나오는 창에서 anmate 배경색,값 #757575
	
	
	/// <summary>
	/// Converts 0–255 channel values into the 0–1 floats that Color expects, for example (157, 129,
	/// 235, 255) becomes about (0.616, 0.506, 0.922, 1.0). Inputs are not clamped, so a value above
	/// 255 or below 0 gives a component outside 0–1. Alpha defaults to fully opaque.
	/// </summary>
	public static Color FloatColorValue(int nR, int nG, int nB, int nA=255)
	{
		// Dividing by the float 255.0f keeps the math in floating point. An int divisor would
		// truncate every channel below 255 to 0.
		float r = nR/255.0f;
		float g = nG/255.0f;
		float b = nB/255.0f;
		float a = nA/255.0f;
			
		return new Color(r, g, b, a);
	}
	
	/// <summary>
	/// Maps a palette entry to its color. The returned Color is a struct, so callers get a copy.
	/// Still, the public static fields and arrays can be reassigned or edited elsewhere, and this
	/// switch reads whatever they hold at call time.
	/// </summary>
	public static Color ChangeColor (PlatformColor pc)
	{
		// Any value with no case, such as an integer cast to PlatformColor outside the listed
		// members, falls through and returns opaque white.
		Color color = Color.white;
		
		switch (pc)
		{
			case PlatformColor.levelTag0:
				// The array indices here must follow the order of the array initializers above.
				// Reordering an array without updating these cases swaps colors between entries.
				color = arrLevelTag[0];
			break;
			
			case PlatformColor.levelTag1:
				color = arrLevelTag[1];
			break;
			
			case PlatformColor.levelTag2:
				color = arrLevelTag[2];
			break;
			
			case PlatformColor.levelTag3:
				color = arrLevelTag[3];
			break;
			
			case PlatformColor.levelTag4:
				color = arrLevelTag[4];
			break;
			
			case PlatformColor.levelTag5:
				color = arrLevelTag[5];
			break;
			
			case PlatformColor.levelTagDe0:
				color = arrLevelTagDe[0];
			break;
			
			case PlatformColor.levelTagDe1:
				color = arrLevelTagDe[1];
			break;
			
			case PlatformColor.levelTagDe2:
				color = arrLevelTagDe[2];
			break;
			
			case PlatformColor.levelTagDe3:
				color = arrLevelTagDe[3];
			break;
			
			case PlatformColor.levelTagDe4:
				color = arrLevelTagDe[4];
			break;
			
			case PlatformColor.levelTagDe5:
				color = arrLevelTagDe[5];
			break;
			
			case PlatformColor.level0:
				color = arrLevel[0];
			break;
			
			case PlatformColor.level1:
				color = arrLevel[1];
			break;
			
			case PlatformColor.level2:
				color = arrLevel[2];
			break;
			
			case PlatformColor.level3:
				color = arrLevel[3];
			break;
			
			case PlatformColor.level4:
				color = arrLevel[4];
			break;
			
			case PlatformColor.level5:
				color = arrLevel[5];
			break;
			
			
			case PlatformColor.levelBox0:
				color = arrLevelBox[0];
			break;
			
			case PlatformColor.levelBox1:
				color = arrLevelBox[1];
			break;
			
			case PlatformColor.levelBox2:
				color = arrLevelBox[2];
			break;
			
			case PlatformColor.levelBox3:
				color = arrLevelBox[3];
			break;
			
			case PlatformColor.levelBox4:
				color = arrLevelBox[4];
			break;
			
			case PlatformColor.levelBox5:
				color = arrLevelBox[5];
			break;
			
			
			case PlatformColor.levelBG0:
				color = arrLevelBG[0];
			break;
			
			case PlatformColor.levelBG1:
				color = arrLevelBG[1];
			break;
			
			case PlatformColor.levelBG2:
				color = arrLevelBG[2];
			break;
			
			case PlatformColor.levelBG3:
				color = arrLevelBG[3];
			break;
			
			case PlatformColor.levelBG4:
				color = arrLevelBG[4];
			break;
			
			case PlatformColor.levelBG5:
				color = arrLevelBG[5];
			break;
			
			
			
			// Single colors are returned by field value. Reassigning the static field at runtime
			// changes what later calls return.
			case PlatformColor.point:
				color = pointColor;
			break;	
			
			case PlatformColor.heavy:
				color = heavyColor;
			break;	
			
			case PlatformColor.normal:
				color = normalColor;
			break;	
			
			case PlatformColor.light:
				color = lightColor;
			break;	
			
			case PlatformColor.bgColor:
				color = BGColor;
			break;	
			
			
			
			case PlatformColor.dimColor:
				color = DimColor;
			break;	
			
			case PlatformColor.white:
				color = white;
			break;	
			
			case PlatformColor.shadow:
				color = shadow;
			break;	
			
			case PlatformColor.BGShadow:
				color = BGShadow;
			break;	
			
			case PlatformColor.whiteShadow:
				color = whiteShadow;
			break;	
			
			
			
			case PlatformColor.black:
				color = black;
			break;	
			
			case PlatformColor.red:
				color = red;
			break;	
			
			case PlatformColor.green:
				color = green;
			break;	
			
			case PlatformColor.blue:
				color = blue;
			break;	
			
			
			
			case PlatformColor.shopItem00:
				color = arrShop[0];
			break;
			
			case PlatformColor.shopItem01:
				color = arrShop[1];
			break;
			
			case PlatformColor.shopItem02:
				color = arrShop[2];
			break;
			
			case PlatformColor.shopItem03:
				color = arrShop[3];
			break;
			
			case PlatformColor.shopItem04:
				color = arrShop[4];
			break;
			
			case PlatformColor.shopItem05:
				color = arrShop[5];
			break;
			
			
			case PlatformColor.shopItemComming00:
				color = arrShopComming[0];
			break;
			
			case PlatformColor.shopItemComming01:
				color = arrShopComming[1];
			break;
			
			case PlatformColor.shopItemComming02:
				color = arrShopComming[2];
			break;
			
			case PlatformColor.shopItemComming03:
				color = arrShopComming[3];
			break;
			
			case PlatformColor.shopItemComming04:
				color = arrShopComming[4];
			break;
			
			case PlatformColor.shopItemComming05:
				color = arrShopComming[5];
			break;
			
			
			case PlatformColor.shopItemUsing00:
				color = arrShopUsing[0];
			break;
			
			case PlatformColor.shopItemUsing01:
				color = arrShopUsing[1];
			break;
			
			case PlatformColor.shopItemUsing02:
				color = arrShopUsing[2];
			break;
			
			case PlatformColor.shopItemUsing03:
				color = arrShopUsing[3];
			break;
			
			case PlatformColor.shopItemUsing04:
				color = arrShopUsing[4];
			break;
			
			case PlatformColor.shopItemUsing05:
				color = arrShopUsing[5];
			break;
			
			
			case PlatformColor.yellow:
				color = yellow;
			break;	
			
			
			
			case PlatformColor.inputBox:
				color = inputBox;
			break;	
			

			//Menu Icon Color
			case PlatformColor.iconColor01:
				color = iconColor01;
			break;	
			
			case PlatformColor.iconColor02:
				color = iconColor02;
			break;	
			
			case PlatformColor.iconColor03:
				color = iconColor03;
			break;		
			
			case PlatformColor.iconClose:
				color = iconClose;
			break;	

			case PlatformColor.btnTextColor:
				color = btnTextColor;
			break;

			case PlatformColor.popupBtn01:
				color = popupBtn01;
			break;
			
			case PlatformColor.popupBtn02:
				color = popupBtn02;
			break;
			
			case PlatformColor.menuBG:
				color = menuBG;
			break;
			
			case PlatformColor.optionBG:
				color = optionBG;
			break;
			
			case PlatformColor.imgText:
				color = imgText;
			break;
			
			case PlatformColor.btnFaceBook:
				color = btnFaceBook;
			break;
			
			case PlatformColor.btnGoogle:
				color = btnGoogle;
			break;
			
			
			
			// popupBG01 maps to index 0, so the enum suffix is one higher than the array index.
			case PlatformColor.popupBG01:
				color = arrPopupBG[0];
			break;
		
			case PlatformColor.popupBG02:
				color = arrPopupBG[1];
			break;
			
			case PlatformColor.popupBG03:
				color = arrPopupBG[2];
			break;
			
			case PlatformColor.popupBG04:
				color = arrPopupBG[3];
			break;

			case PlatformColor.easyLogin:
				color = easyLogin;
			break;
			
		}
		
		return color;
	}
	
}
