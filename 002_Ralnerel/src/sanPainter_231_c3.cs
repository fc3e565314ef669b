/*
 * Paints onto the background tiles that PaintPlaneMove_231_c3 owns and scrolls that same strip as
 * the player drags. CreatePaintPanel must run first: it sizes the brush buffer and gives every
 * tile its own copy of baseTexture_Tex, and until it succeeds Update does no painting. While the
 * button is held, DetectPaintableTex raycasts from this object's camera and makes the tile under
 * the touch the active texture. It then converts the hit UV to pixels and defers MovePointLine,
 * which moves the airplane and background and blanks any tile that MoveBk moved. PaintBrushCol
 * alpha-blends the brush into the active texture around a pixel.
 */
using UnityEngine;
using System.Collections;

public class SanPainter_231_c3 : MonoBehaviour {

	public GameController_231_c3 GameController;
	public GameObject PaintPlane;
	public PaintPlaneMove_231_c3 scriptPaintPlane;
	public GameObject[] objectToBePainted;
	public Texture2D baseTexture_Tex;
	/// <summary>
	/// The texture currently painted on; it switches to whichever tile was hit and follows the
	/// replacement when ClearPaintPanel swaps that tile's texture.
	/// </summary>
	private Texture2D baseTexture_Tex_Used;

	private Color[] brushUV_Col;

	public Texture2D brushTexture;
	
	public float brushOpacity;

	private Vector2 pixelUV_Tex;
	
	public Color colour;

	public bool paintable;
	private bool proceed;
	private bool areaCheck;
	private int i;
	private int j;

	public int _count = 0;
	public int draw_count = 0;
	
	public Vector2 Offset;
	public int hitIndex;
	public GameObject hitObject;

	public GameObject effectHandLine;

	private RaycastHit hit;
	private bool isTouchDown;
	bool isDrag;
	public float speed = 5.0f; 

	private Vector3 posCurrentHit = Vector3.zero;
	private Vector3 posTouchDownHit = Vector3.zero;

	private Vector3 posAirplane = Vector3.zero;
	private Vector3 posBkPlane = Vector3.zero;
	private Vector3 posBkAirPoint = Vector3.zero;

	private Vector3 posAirplane_Current = Vector3.zero;
	private Vector3 posBkPlane_Current = Vector3.zero;
	private Vector3 posBkAirPoint_Current = Vector3.zero;

	void Start() {

	}
	
	public void CreatePaintPanel() {
		BrushInit();

		for( int i = 0; i < scriptPaintPlane.planes.Length; i ++ ) {
			if(baseTexture_Tex != null){
				// Instantiating a copy means painting never writes into the base texture asset
				// itself.
				scriptPaintPlane.planes[i].renderer.sharedMaterial.mainTexture = Instantiate(baseTexture_Tex, Vector3.zero, Quaternion.identity) as Texture2D;
				if( i == 0 )
					baseTexture_Tex_Used = scriptPaintPlane.planes[i].renderer.sharedMaterial.mainTexture as Texture2D;
				proceed = true;
			}
			else{
				// A missing base texture stops the whole setup and leaves proceed false, which
				// keeps Update from painting.
				print("The Object That You Wanted To Paint On Does Not Have A Main Texture Applied. Please Add One....." + "index=" + i);
				proceed = false;
				return;
			}
		}
	}
 
	public void ClearPaintPanel( int index ) {
		Texture2D oldTexture = scriptPaintPlane.planes[index].renderer.sharedMaterial.mainTexture as Texture2D;
		scriptPaintPlane.planes[index].renderer.sharedMaterial.mainTexture = Instantiate(baseTexture_Tex, Vector3.zero, Quaternion.identity) as Texture2D;
		// If the active texture was the one being replaced, it is pointed at the new copy so
		// painting does not continue on a destroyed texture.
		if( baseTexture_Tex_Used == oldTexture )
			baseTexture_Tex_Used = scriptPaintPlane.planes[index].renderer.sharedMaterial.mainTexture as Texture2D;
		// The shared base asset is not destroyed, only per-tile copies.
		if( oldTexture != null && oldTexture != baseTexture_Tex )
			Destroy( oldTexture );
	}

	void BrushInit() {
		brushUV_Col = null;
		brushUV_Col = new Color[brushTexture.width*brushTexture.height];
	}

	void Update( ) {	

		if(Input.GetMouseButtonUp(0)) {
			// On each release, counts the active texture's pixels with alpha above 0.6 and adds
			// them to _count, which is not reset here.
			for( int y = 0; y < baseTexture_Tex_Used.height; y ++ ) {
				for( int x = 0; x < baseTexture_Tex_Used.width; x ++ ) {
					if( baseTexture_Tex_Used.GetPixel( x, y ).a > 0.6f )
						_count ++;
				}
			}

		}

		if(!paintable)
			return;
		
		if(!proceed)
			return;
		
		if(brushTexture == null)
			return;
		if(DetectPaintableTex( )) { 

		}
	}
	
	void PaintBrushCol(int x,int y,Texture2D texture){

		if(!areaCheck){
			for(int i2 = 0; i2 < texture.height; i2 ++) {
				for(int j2 = 0; j2 < texture.width; j2 ++) {
					// For each brush pixel with alpha a, the result is colour * a * brushOpacity
					// plus the base pixel * (1 - a * brushOpacity), centred on x, y; e.g. a of 1
					// and opacity 0.5 give an even mix.
					brushUV_Col[i]=colour*texture.GetPixel(j2,i2).a*brushOpacity+baseTexture_Tex_Used.GetPixel(x - texture.width/2 + j2, y - texture.height/2 + i2)*(1- (texture.GetPixel(j2,i2).a*brushOpacity));
					i++;
				}
			}

			for(int i3 = 0; i3 < texture.height; i3 ++){
				for(int j3 = 0; j3 < texture.width; j3 ++){
					// Writes back in the same row-major order the buffer was filled, so j walks
					// the buffer exactly as i did.
					baseTexture_Tex_Used.SetPixel(x - texture.width/2 + j3, y + i3 - texture.height/2, brushUV_Col[j]);
					j++;
				}
			}
		}
		baseTexture_Tex_Used.Apply();
		areaCheck = false;
		// The shared counters are reset so the next call starts at the buffer's first entry.
		i = 0;
		j = 0;
	}
	
	void PaintBaseTextureAll() {
		for(int i4 = 0; i4 < baseTexture_Tex_Used.height; i4 ++) {
			for(int j4 = 0; j4 < baseTexture_Tex_Used.width; j4 ++) {
					baseTexture_Tex_Used.SetPixel(j4, i4, colour);
			}
		}
		baseTexture_Tex_Used.Apply();
	}
	
	bool DetectPaintableTex( ) {

		// Painting and scrolling only run while the button is held; a release schedules hiding the
		// hand line after one second.
		if( !Input.GetMouseButton( 0 ) ) {
			if( Input.GetMouseButtonUp( 0 ) )
				ActiveEffectHandLine( false, 1.0f );
		return false;
		}
		Camera cam = camera;
		// Offset shifts the screen point before the ray is cast, so the paint point can sit away
		// from the finger.
		Ray ray = cam.ScreenPointToRay(new Vector3( Input.mousePosition.x + Offset.x, Input.mousePosition.y + Offset.y, Input.mousePosition.z));
		if( Physics.Raycast( ray, out hit, Mathf.Infinity ) ) {
			Debug.DrawLine (ray.origin, hit.point);
			if(baseTexture_Tex_Used == null)
				return false;
			if(hit.transform.gameObject.tag == "TargetPoint") {
 
			if( hit.point.x > GameController.airPoint.position.x ) {
				if( Input.GetMouseButtonDown (0) ) {
					isTouchDown = true;
					isDrag = true;
					posTouchDownHit = posCurrentHit = hit.point;
					Debug.Log( "TouchDown hitpoint=" + posTouchDownHit );
				}

				if( Input.GetMouseButtonUp( 0 ) ) {
					Debug.Log( "TouchUp hitpoint=" + hit.point );
					ActiveEffectHandLine( false, 1.0f );
				}

				// Only hits at or right of the last used point go on, so dragging backwards
				// neither paints nor scrolls.
				if( hit.point.x >= posCurrentHit.x ) {

					hitObject = hit.transform.gameObject;

					int i;
					for( i = 0; i < scriptPaintPlane.planes.Length; i ++ ) {
						if( scriptPaintPlane.planes[i] == hit.transform.gameObject ) {
							hitIndex = i;
							baseTexture_Tex_Used = scriptPaintPlane.planes[i].renderer.sharedMaterial.mainTexture as Texture2D;
							break;
						}
					}

					// The loop ran to the end without a match, meaning the hit surface is not one
					// of the tiles.
					if( i == scriptPaintPlane.planes.Length ) {
						Debug.Log( "objectToBePainted :: hitIndex OverCount..............." + "Fail Object=" + hit.transform.gameObject );
						return false;
					}
				 	 
					effectHandLine.transform.position = hit.point;

					// Deferred through Invoke instead of called directly; it reads the shared hit
					// field when it runs.
					Invoke( "MovePointLine", 0.0f );
			
					pixelUV_Tex = hit.textureCoord;
					// UV coordinates run from 0 to 1, so scaling by the size gives pixels, e.g. UV
					// (0.25, 0.5) on a 512 by 256 texture becomes (128, 128).
					pixelUV_Tex.x *= baseTexture_Tex_Used.width;
					pixelUV_Tex.y *= baseTexture_Tex_Used.height; 
					return true;	  
				}
			} 
			} 
		}

		return false;
	}

	public void MovePointLine() {
		posAirplane = GameController.airPlane.transform.position;
		posBkPlane = PaintPlane.transform.position;
		posBkAirPoint = GameController.airPoint.position;

		if( isTouchDown == true ) {
			ActiveEffectHandLine( true );
			isTouchDown = false;

			posBkPlane.x -= hit.point.x - posAirplane.x;
		} else {
			posBkPlane.x -= ( hit.point.x - posCurrentHit.x ) * speed;
		}

		posCurrentHit = hit.point;

		posAirplane.y = hit.point.y;
		GameController.airPlane.transform.position = posAirplane;
		PaintPlane.transform.position = posBkPlane;

		int index = 0;
		// A positive result is the slot of the tile just moved to the end, whose old paint is
		// cleared so it comes back blank.
		if( ( index = scriptPaintPlane.MoveBk( posBkPlane ) ) > 0 ) {
			ClearPaintPanel( index );
		}
	}


	void ActiveEffectHandLine( bool isActive, float delay ) {
		StartCoroutine( ActiveEffecWaittHandLine( isActive, delay ) );
	} 
	
	IEnumerator ActiveEffecWaittHandLine( bool isActive, float delay  ) {
		yield return new WaitForSeconds( delay );
		ActiveEffectHandLine(isActive );
	}
	
	void ActiveEffectHandLine( bool isActive ) {
		effectHandLine.SetActive( isActive );
	}
    
}
