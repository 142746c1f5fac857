/*
 * Holds editor-assigned references for one row: a button, four column labels and a glow sprite.
 */
using UnityEngine;

public class TeamSheetItem : MonoBehaviour {

	public UIButton thisButton;
	public UILabel firstColumn;
	public UILabel SecondColumn;
	public UILabel ThirdColumn;
	public UILabel FourthColumn;

	public UISprite GlowLine;

}
