/*
 * Replaces the normal and bold UIFont prefabs under Resources/Fonts with fonts for the current
 * service language. Init fetches the font XML, FontDataController parses it, and CheckFontLang
 * picks the row for that language. With no row, the bundled default fonts are restored. Otherwise
 * a versioned asset bundle is loaded from Unity's cache or the network, its dynamic or bitmap
 * fonts are applied, and the bundle is unloaded. The success path and ResetFont end in
 * FinishChangeFont, which reports 100 percent, calls onFinish and destroys this object.
 */
using Ralnerel;
using System.Collections;
using UnityEngine;

public class FontManager : MonoBehaviour
{
	private const string FONT_DATA_PATH = "http://cdn.example/obbevo/data/obbevo_font.xml";

	public delegate void SetProgressVersionCached( bool isCached );
	/// <summary>
	/// Invoked once before the download with whether this url and version are already in Unity's
	/// cache.
	/// </summary>
	public SetProgressVersionCached setProgressVersionCached;

	public delegate void OnProgress(int per);
	/// <summary>
	/// Receives whole percentages from 0 to 100.
	/// </summary>
	public OnProgress onProgress;
	
	public delegate void Callback();
	public Callback onFinish;
	
	// 폰트 번들
	private FontData fontData;

	private FontDataController fontDataController = new FontDataController();
	private AssetBundle bundle;
	/// <summary>
	/// version and url come from the chosen row and together form the cache key for
	/// LoadFromCacheOrDownload.
	/// </summary>
	private int version = 0;
	private string url = string.Empty;

	/// <summary>
	/// Default font names, loaded from Resources/Fonts when there is no row or the bundle lacks a
	/// usable font.
	/// </summary>
	private string normalFontName = "NotoSansKR-Medium";
	private string boldFontName = "NotoSansKR-Bold";	

	public void Init()
	{
		// Keeps the object alive across scene loads while the asynchronous load and download
		// finish.
		DontDestroyOnLoad(this.gameObject);

		CheckFontXML();
	}

	private void CheckFontXML()
	{
		HTTPXMLDataLoader httpXMLDataLoader = new HTTPXMLDataLoader();
		httpXMLDataLoader.Load(this, FONT_DATA_PATH, OnFontXMLLoadComplete);
	}

	private void OnFontXMLLoadComplete(HTTPXMLDataLoaderResult res)
	{
		this.fontDataController.Parsing(res);
		this.CheckFontLang();
	}

	private void CheckFontLang()
	{
		var language = RalnerelApplicationContext.GetConext().GetServiceEnvironments().language;
		this.fontData = this.fontDataController.GetFontData(language);
		// An empty language means GetFontData found no row for the service language.
		if(string.IsNullOrEmpty(this.fontData.language))
		{
			ResetFont();
		}
		else
		{
			// int.Parse throws on an empty or non-numeric ver attribute.
			this.version = int.Parse(this.fontData.fontVersion);
			this.url = this.fontData.bundleUrl;

			if(this.setProgressVersionCached != null)
			{
				this.setProgressVersionCached(Caching.IsVersionCached(this.url, this.version));
			}

			StartCoroutine(DownloadAndCache());
		}
	}
	
	private IEnumerator DownloadAndCache()
	{
		// Wait for the Caching system to be ready.
		while(!Caching.ready)
			yield return null;
		
		// Load the AssetBundle file from Cache if it exists with the correct version or download and store it in the cache otherwise.
		using(WWW www = WWW.LoadFromCacheOrDownload(this.url, this.version))
		{
			while(!www.isDone)
			{
				if(this.onProgress != null)
				{
					// Example: a progress of 0.37 is reported as 37.
					this.onProgress((int)(www.progress * 100f));
				}
				yield return null;
			}
			
			if(www.error != null)
			{
				// ResetFont already applies the defaults and calls FinishChangeFont; the exception
				// then ends the coroutine before the code below runs.
				ResetFont();
				Debug.LogError("www.error");
				throw new System.Exception("WWW download had an error:" + www.error);
			}
			
			this.bundle = www.assetBundle;
			
			SetFont();
			
			// Unload(false) releases the bundle while the fonts and materials already assigned to
			// the prefabs stay loaded.
			bundle.Unload(false);
		}
		yield return null;
		
		FinishChangeFont();
	}

	private void ResetFont()
	{
		// Fonts missing from Resources are skipped, leaving that prefab unchanged.
		Font normalFont = Resources.Load("Fonts/" + this.normalFontName, typeof(Font)) as Font;
		Font boldFont = Resources.Load("Fonts/" + this.boldFontName, typeof(Font)) as Font;
		
		
		if(normalFont != null)
		{
			SetFontPrefab("Font_Normal", normalFont);
		}
		if(boldFont != null)
		{
			SetFontPrefab("Font_Bold", boldFont);
		}
		
		FinishChangeFont();
	}
	
	private void SetFont()
	{
		if(this.onProgress != null)
		{
			// The bundle is ready here, so progress jumps to 100 before the fonts are applied.
			this.onProgress(100);
		}

		SetNormalFont(this.fontData.normalFontName);
		SetBoldFont(this.fontData.boldFontName);
	}
	
	private void SetNormalFont(string fontName)
	{
		// A fonttype containing "bitmap" takes the bitmap path; any other value, including empty,
		// loads a dynamic Font.
		if(this.fontData.normalFontType.Contains("bitmap"))
		{
			SetBitMapFontPrefab("Font_Normal", fontName);
		}
		else
		{
			Font normalFont = bundle.Load(fontName, typeof(Font)) as Font;

			// Falls back to the default font when the bundle has no such font or it has no
			// material.
			if(normalFont == null || normalFont.material == null)
			{
				normalFont = Resources.Load("Fonts/" + this.normalFontName, typeof(Font)) as Font;
			}

			SetFontPrefab("Font_Normal", normalFont);
		}
	}
	
	private void SetBoldFont(string fontName)
	{
		if(this.fontData.boldFontType.Contains("bitmap"))
		{
			SetBitMapFontPrefab("Font_Bold", fontName);
		}
		else
		{
			Font boldFont = bundle.Load(fontName, typeof(Font)) as Font;
		
			if(boldFont == null || boldFont.material == null)
			{
				boldFont = Resources.Load("Fonts/" + this.boldFontName, typeof(Font)) as Font;
			}

			SetFontPrefab("Font_Bold", boldFont);
		}
	}
	
	private void SetBitMapFontPrefab(string prefabName, string bitMapFontName)
	{
		// Changes the prefab asset loaded from Resources, so later instances of it use the new
		// font.
		GameObject go = Resources.Load("Fonts/"+prefabName) as GameObject;
		
		if(go == null)
		{
			return;
		}
		
		UIFont prefFont = go.GetComponent<UIFont>();
		// Clears any dynamic font before the bitmap data and material are assigned.
		prefFont.dynamicFont = null;
		
		// The glyph data and the material are both looked up in the bundle by the same name.
		TextAsset normalFont = bundle.Load(bitMapFontName, typeof(TextAsset)) as TextAsset;
		byte[] b = normalFont.bytes;
		BMFont bmFont = new BMFont();

		// The builder receives bmFont, the name and the bytes; only bmFont is kept afterwards.
		new BitMapFontBuilder(bmFont, bitMapFontName ,b);
		prefFont.bmFont = bmFont;
		
		Material bmMaterial = bundle.Load(bitMapFontName, typeof(Material)) as Material;
		prefFont.material = bmMaterial;
	}
	
	private void SetFontPrefab(string prefabName, Font fnt)
	{
		GameObject go = Resources.Load("Fonts/"+prefabName) as GameObject;
		if(go == null)
		{
			return;
		}
		
		UIFont prefFont = go.GetComponent<UIFont>();
		// Both the font and its material are assigned so the label renders with the new font.
		prefFont.dynamicFont = fnt;
		prefFont.material = fnt.material;
	}
	
	private void FinishChangeFont()
	{
		if(this.onProgress != null)
		{
			this.onProgress(100);
		}
		
		if(this.onFinish != null)
		{
			this.onFinish();
		}
		
		// Destroying the object ends the manager after a single run.
		DestroyObject(this.gameObject);
	}
		
}
