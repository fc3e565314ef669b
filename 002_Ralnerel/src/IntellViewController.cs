/*
 * Forwards show, close and refresh to the base view and holds references to the all view and the
 * sub view.
 */
using UnityEngine;

public class IntellViewController : BaseView {
	
	public IntellAllViewController allViewController;
	public IntellSubViewController subViewController;
	
	public override void RefreshView() {
		base.RefreshView();
	}
	
	public override void ShowView() {
		base.ShowView();
	}
	
	public override void CloseView() {
		base.CloseView();
	}
	
}
