/*
 * Draws one vertical bar whose container height and score label follow a fill fraction set through
 * SetPrgValue, which must come before RefreshView.
 */
using UnityEngine;

public class IntellProgressBar : BaseView {
	
	public UISprite icon;
	
	public UIProgressBar prgBar;
	
	public UILabel scoreLabel;
	public UIWidget container;
	
	public int index;
	
	private int expScore;
	private float prgValue;
	
	private Vector3 vPos = Vector3.one;
	private int defaultHeight = 60;
	
	public override void CloseView(){
		base.CloseView();
	}
	
	public override void ShowView() {
		base.ShowView();
	}
	
	public override void RefreshView() {
		base.RefreshView();
		SetScoreInfo();
		
		// Grows the container from 60 by the filled part: a foreground height of 300 and a value
		// of 0.5 give 60 + 150 = 210.
		container.height = defaultHeight + (int)(prgBar.foregroundWidget.height * prgValue);
	}
	
	public void ResetView(int _index, int _score) {
		index = _index;
		expScore = _score;
		
	}
	
	public void SetPrgValue(float _value) {
		prgValue = _value;
	}
	
	private void SetScoreInfo() {
		scoreLabel.text = expScore.ToString();
		vPos = Vector3.zero;
		vPos.y = -215 + prgBar.foregroundWidget.height * prgValue - 8;
		scoreLabel.transform.localPosition = vPos;
	}

	public Vector3 GetTopPosition() {
		vPos = Vector3.zero;
		vPos = this.transform.localPosition;
		vPos.x += 3f;
		// Uses the same fill height as SetScoreInfo but offsets it by +25 instead of -8, with x
		// taken from this view and moved right by 3.
		vPos.y = -215 + prgBar.foregroundWidget.height * prgValue + 25;
		return vPos;
	}
}
