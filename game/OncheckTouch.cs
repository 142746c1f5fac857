/*
 * Touch-control button, the mirror of OnCheckSwipe. Touch shows "on" exactly when the saved swipe
 * flag is false. The sprite is rebuilt from that flag in Start, setTouchState and Update, so the
 * icon follows the partner button every frame.
 */
using UnityEngine;


public class OncheckTouch : MonoBehaviour {
	
	public OnCheckSwipe swipeControl;
	public string touchOnSpriteName;
	public string touchOffSpriteName;

	public UI2DSprite setTouchSprite;
	public Sprite touchOnSprite;
	public Sprite touchOffSprite;
	private UISprite touchSprite;
	
	// Use this for initialization
	void Start () {
		
		touchSprite = GetComponent<UISprite>();
		touchSprite.spriteName = !(Prefences.p.IsSwipeActive())?touchOnSpriteName:touchOffSpriteName; 

		if(touchSprite.spriteName == touchOnSpriteName){
			setTouchSprite.sprite2D = touchOnSprite;
		}else if(touchSprite.spriteName == touchOffSpriteName){
			setTouchSprite.sprite2D = touchOffSprite;
		}
	
		touchSprite.SetDirty();
	}
	
	void OnClick(){
		Debug.Log("touch Clicked");
		setTouchState(true);
		swipeControl.setSwipeState(false);
	}
	
	public void setTouchState(bool state){
	
		// The state is inverted before saving. For example, clicking this button calls
		// setTouchState(true), which stores swipe false. The following
		// swipeControl.setSwipeState(false) then stores false again.
		Prefences.p.setSwipe(!state);
		touchSprite.spriteName = !(Prefences.p.IsSwipeActive())?touchOnSpriteName:touchOffSpriteName; 

		if(touchSprite.spriteName == touchOnSpriteName){
			setTouchSprite.sprite2D = touchOnSprite;
		}else if(touchSprite.spriteName == touchOffSpriteName){
			setTouchSprite.sprite2D = touchOffSprite;
		}
		
		touchSprite.SetDirty();
	}
	
	
	void Update(){
		
		touchSprite.spriteName = !(Prefences.p.IsSwipeActive())?touchOnSpriteName:touchOffSpriteName;
		if(touchSprite.spriteName == touchOnSpriteName){
			setTouchSprite.sprite2D = touchOnSprite;
		}else if(touchSprite.spriteName == touchOffSpriteName){
			setTouchSprite.sprite2D = touchOffSprite;
		}
	}
}
