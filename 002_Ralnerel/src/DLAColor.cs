/*
 * Holds the app's palette, with every colour given as 0–255 channels converted by FloatColorValue.
 * Named Color fields and the level and splash arrays are used as colours directly. The
 * PlatformColor enum is turned into a colour by ChangeColor, which indexes platformColors with the
 * enum's ordinal. The intelligence, report and theme arrays list PlatformColor entries in a fixed
 * order, each resolved through ChangeColor.
 */
using UnityEngine;

public class DLAColor
{
	// platformColors holds one colour for each entry, in this order.
	public enum PlatformColor
	{
		/// <summary>
		/// Ordinals start at 0 with white, so ChangeColor(white) reads platformColors[0]. A new
		/// entry here needs its colour at the same position in platformColors.
		/// </summary>
		white,
		lightGray,
		lightGray2,
		veryLightGray,
		moreLightGray2,
		darkGray4,
		pink,
		pink2,
		pink3,
		pink4,
		lightPink1,
		purple,
		skyBlue,
		skyBlue2,
		skyBlue3,
		skyBlue4,
		lightblue1,
		blue2,
		blue3,
		blue4,
		orange,
		orange2,
		orange3,
		orange4,
		lightGreen,
		allTagColor,
		stuffTagColor,
		gameTagColor,
		activityTagColor,

		/// <summary>
		/// Each intelligence takes three consecutive entries: its colour, then _a80, then _a70. So
		/// intellN sits at ordinal 29 + 3N; for example, intell2_a70 is 29 + 6 + 2 = 37.
		/// </summary>
		intell0, intell0_a80, intell0_a70,
		intell1, intell1_a80, intell1_a70,
		intell2, intell2_a80, intell2_a70,
		intell3, intell3_a80, intell3_a70,
		intell4, intell4_a80, intell4_a70,
		intell5, intell5_a80, intell5_a70,
		intell6, intell6_a80, intell6_a70,
		intell7, intell7_a80, intell7_a70,
		intell8, intell8_a80, intell8_a70,
	}

	/// <summary>
	/// This lightGray2 equals the enum's lightGray2 entry (204, 204, 204) but is a separate field;
	/// ButtonComponent uses this one as its disabled tint.
	/// </summary>
	public static Color white 				= FloatColorValue(255, 255, 255);
	public static Color gray 				= FloatColorValue(153, 153, 153);
	public static Color lightGray2 			= FloatColorValue(204, 204, 204);
	public static Color vividRed 			= FloatColorValue(255, 51, 51);
	public static Color pureYellow 			= FloatColorValue(255, 255, 0);
	public static Color darkYellowGreen2 	= FloatColorValue(153, 179, 51);

	// Level 0 to 5, as the episodes' level.
	public static Color[] arrLevel = new Color[]{
		FloatColorValue(157, 129, 235),
		FloatColorValue(160, 200, 45),
		FloatColorValue(84, 194, 239),
		FloatColorValue(255, 192, 0),
		FloatColorValue(235, 78, 36),
		FloatColorValue(244, 81, 150)
	};

	// Season 1 to 3 of the splash screen.
	public static Color[] splashColorArray = new Color[]{
		FloatColorValue(160, 200, 45),
		FloatColorValue(84, 194, 239),
		FloatColorValue(244, 81, 150)
	};

	// Three entries an intelligence: its colour, at 80% and at 70%.
	public static PlatformColor[] intellColorArray = new PlatformColor[]{
		PlatformColor.intell0, PlatformColor.intell0_a80, PlatformColor.intell0_a70,
		PlatformColor.intell1, PlatformColor.intell1_a80, PlatformColor.intell1_a70,
		PlatformColor.intell2, PlatformColor.intell2_a80, PlatformColor.intell2_a70,
		PlatformColor.intell3, PlatformColor.intell3_a80, PlatformColor.intell3_a70,
		PlatformColor.intell4, PlatformColor.intell4_a80, PlatformColor.intell4_a70,
		PlatformColor.intell5, PlatformColor.intell5_a80, PlatformColor.intell5_a70,
		PlatformColor.intell6, PlatformColor.intell6_a80, PlatformColor.intell6_a70,
		PlatformColor.intell7, PlatformColor.intell7_a80, PlatformColor.intell7_a70,
		PlatformColor.intell8, PlatformColor.intell8_a80, PlatformColor.intell8_a70
	};

	/// <summary>
	/// One _a70 variant per intelligence, from 0 to 8. Index N holds the same entry as
	/// intellColorArray[3N + 2].
	/// </summary>
	public static PlatformColor[] intellColor70Array = new PlatformColor[]{
		PlatformColor.intell0_a70, PlatformColor.intell1_a70, PlatformColor.intell2_a70, PlatformColor.intell3_a70,
		PlatformColor.intell4_a70, PlatformColor.intell5_a70, PlatformColor.intell6_a70, PlatformColor.intell7_a70,
		PlatformColor.intell8_a70
	};

	// The report's tabs on its overview.
	public static PlatformColor[] reportMainColorArray = new PlatformColor[]{
		PlatformColor.pink, PlatformColor.purple, PlatformColor.skyBlue, PlatformColor.orange, PlatformColor.lightGreen, PlatformColor.blue2
	};

	// The themes by rank.
	public static PlatformColor[] themeColorArray = new PlatformColor[]{
		PlatformColor.pink2, PlatformColor.orange2, PlatformColor.skyBlue2, PlatformColor.lightGreen, PlatformColor.purple,
		PlatformColor.blue2, PlatformColor.pink3, PlatformColor.orange3, PlatformColor.skyBlue3, PlatformColor.blue3
	};

	/// <summary>
	/// Indexed by PlatformColor ordinal, so its order and length must match the enum: 29 single
	/// entries, then nine rows of three. The row alphas 204 and 178 give 204/255 = 0.8 and 178/255
	/// ≈ 0.698.
	/// </summary>
	static Color[] platformColors = new Color[]{
		FloatColorValue(255, 255, 255),		// white
		FloatColorValue(170, 170, 170),		// lightGray
		FloatColorValue(204, 204, 204),		// lightGray2
		FloatColorValue(230, 230, 230),		// veryLightGray
		FloatColorValue(240, 240, 240),		// moreLightGray2
		FloatColorValue(66, 66, 66),		// darkGray4
		FloatColorValue(244, 81, 150),		// pink
		FloatColorValue(246, 116, 171),		// pink2
		FloatColorValue(248, 151, 192),		// pink3
		FloatColorValue(251, 186, 213),		// pink4
		FloatColorValue(253, 222, 235),		// lightPink1
		FloatColorValue(157, 129, 235),		// purple
		FloatColorValue(84, 194, 239),		// skyBlue
		FloatColorValue(118, 206, 242),		// skyBlue2
		FloatColorValue(152, 218, 245),		// skyBlue3
		FloatColorValue(187, 231, 249),		// skyBlue4
		FloatColorValue(221, 243, 252),		// lightblue1
		FloatColorValue(26, 121, 218),		// blue2
		FloatColorValue(72, 148, 226),		// blue3
		FloatColorValue(118, 175, 233),		// blue4
		FloatColorValue(255, 155, 0),		// orange
		FloatColorValue(255, 175, 51),		// orange2
		FloatColorValue(255, 195, 102),		// orange3
		FloatColorValue(255, 215, 153),		// orange4
		FloatColorValue(160, 200, 45),		// lightGreen
		FloatColorValue(84, 194, 239),		// allTagColor
		FloatColorValue(244, 81, 150),		// stuffTagColor
		FloatColorValue(255, 155, 0),		// gameTagColor
		FloatColorValue(160, 200, 45),		// activityTagColor

		FloatColorValue(244, 81, 150), FloatColorValue(244, 81, 150, 204), FloatColorValue(244, 81, 150, 178),
		FloatColorValue(255, 155, 0), FloatColorValue(255, 155, 0, 204), FloatColorValue(255, 155, 0, 178),
		FloatColorValue(255, 192, 0), FloatColorValue(255, 192, 0, 204), FloatColorValue(255, 192, 0, 178),
		FloatColorValue(160, 200, 45), FloatColorValue(160, 200, 45, 204), FloatColorValue(160, 200, 45, 178),
		FloatColorValue(84, 194, 239), FloatColorValue(84, 194, 239, 204), FloatColorValue(84, 194, 239, 178),
		FloatColorValue(26, 121, 218), FloatColorValue(26, 121, 218, 204), FloatColorValue(26, 121, 218, 178),
		FloatColorValue(157, 129, 235), FloatColorValue(157, 129, 235, 204), FloatColorValue(157, 129, 235, 178),
		FloatColorValue(235, 78, 36), FloatColorValue(235, 78, 36, 204), FloatColorValue(235, 78, 36, 178),
		FloatColorValue(140, 98, 57), FloatColorValue(140, 98, 57, 204), FloatColorValue(140, 98, 57, 178),
	};

	/// <summary>
	/// Divides each channel by 255 to get Unity's 0–1 range; alpha defaults to 255, fully opaque.
	/// For example, (255, 155, 0) gives (1, 0.608, 0, 1). Values outside 0–255 are not clamped.
	/// </summary>
	public static Color FloatColorValue(int nR, int nG, int nB, int nA=255)
	{
		return new Color(nR/255.0f, nG/255.0f, nB/255.0f, nA/255.0f);
	}

	/// <summary>
	/// An integer cast to PlatformColor beyond ordinal 55 throws IndexOutOfRangeException here.
	/// </summary>
	public static Color ChangeColor(PlatformColor pc)
	{
		return platformColors[(int)pc];
	}
}
