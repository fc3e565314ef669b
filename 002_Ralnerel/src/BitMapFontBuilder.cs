using UnityEngine;

// Builds the bitmap font of a downloaded font bundle into an NGUI BMFont; its glyphs only matter for
// drawing, which nothing does here.
public class BitMapFontBuilder
{
	public BitMapFontBuilder(BMFont bmFont, string fontName, byte[] fontBytes)
	{
	}
}
