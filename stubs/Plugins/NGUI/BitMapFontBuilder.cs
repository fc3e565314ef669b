// Stand-in for the bitmap font reader: fills a BMFont from the BMFont text format's common and char lines.
using System.Text;

public class BitMapFontBuilder
{
	public BitMapFontBuilder(BMFont font, string name, byte[] bytes)
	{
		foreach (string line in Encoding.UTF8.GetString(bytes).Split('\n'))
		{
			string[] parts = line.Trim().Split(' ');
			if (parts[0] == "common")
			{
				font.charSize = Value(parts, "lineHeight");
				font.baseOffset = Value(parts, "base");
				font.texWidth = Value(parts, "scaleW");
				font.texHeight = Value(parts, "scaleH");
			}
			else if (parts[0] == "char")
			{
				font.glyphs[Value(parts, "id")] = line.Trim();
			}
		}
	}

	static int Value(string[] parts, string key)
	{
		foreach (string part in parts)
			if (part.StartsWith(key + "=")) return int.Parse(part.Substring(key.Length + 1));
		return 0;
	}
}
