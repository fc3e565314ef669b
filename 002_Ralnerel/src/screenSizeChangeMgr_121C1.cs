/*
 * Moves this object to a position derived from UILeftPos and the screen's aspect ratio. The new x
 * is 0.56 × width/height × UILeftPos x, plus iphoneRatioX when the ratio is between 1.2 and 1.4. A
 * 0.5 s iTween then moves the object there. For example, 960×640 gives ratio 1.5, so an x of 2
 * becomes 1.68.
 */
using UnityEngine;

/// <summary>
/// UIの位置移動制御管理クラス
/// </summary>
public class screenSizeChangeMgr_121C1 : MonoBehaviour {

	public GameObject UILeftPos;
	public float iphoneRatioX = 0.3f;

	private Vector3 localPos;
	private Vector2 scrSize;
	private Vector3 UILeftPosOrigin;

	/// <summary>
	/// UILeftPosの位置変更のチェック
	/// </summary>
	void ActionStart(){
		localPos = UILeftPos.transform.position;
		UILeftPosOrigin = UILeftPos.transform.position;
		
		// iPhone3から
		// ※備考
		// 解像度 320×480 → 320/480 → 0.66666
		// 解像度 640×960 → 640/960 → 0.66666
		float rate = (float)Screen.width/(float)Screen.height;
		
		// 調整タブの値をベースにスクリーン比率でポジション調整
		localPos = new Vector3(0.56f*rate*localPos.x, localPos.y, localPos.z);
		// iPhoneはマイナスになってしまう現象の修正
		if (rate >= 1.20 && rate < 1.40){
			localPos.x += iphoneRatioX;
		}
		iTween.MoveTo(this.gameObject, localPos, 0.5f);

		// 位置を戻す
		localPos = UILeftPosOrigin;
	}
}
