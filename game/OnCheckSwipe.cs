/*
 * Swipe-control button, paired with OncheckTouch. Both buttons read one saved swipe flag in
 * Prefences: this one shows "on" when the flag is true, the touch button when it is false. Start,
 * setSwipeState and Update each rebuild the sprite name from the preference and then pick the
 * matching 2D sprite. Update does this every frame, so the icon follows changes made by the
 * partner button.
 */
using UnityEngine;

public class OnCheckSwipe : MonoBehaviour {
	
	public OncheckTouch touchControl;
	public string swipeOnSpriteName;
	public string swipeOffSpriteName;

	public UI2DSprite setSwipeSprite;
	public Sprite swipeOnSprite;
	public Sprite swipeOffSprite;
	private UISprite swipeSprite;  
	
	// Use this for initialization
	void Start () {
		
		swipeSprite = GetComponent<UISprite>();
		swipeSprite.spriteName = (Prefences.p.IsSwipeActive())?swipeOnSpriteName:swipeOffSpriteName; 

		// If the on and off names were equal, the on sprite would win because it is tested first.
		if(swipeSprite.spriteName == swipeOnSpriteName){
			setSwipeSprite.sprite2D = swipeOnSprite;
		}else if(swipeSprite.spriteName == swipeOffSpriteName){
			setSwipeSprite.sprite2D = swipeOffSprite;
		}
	
		swipeSprite.SetDirty();
	}
	
	void OnClick(){
		Debug.Log("Swipe Clicked");
		setSwipeState(true);
		// setTouchState(false) stores swipe as !false, which is true, the same value written just
		// above. The order of these two calls therefore does not change the saved flag.
		touchControl.setTouchState(false);
	}
	
	public void setSwipeState(bool state){
	
		Prefences.p.setSwipe(state);
		swipeSprite.spriteName = (Prefences.p.IsSwipeActive())?swipeOnSpriteName:swipeOffSpriteName; 

		if(swipeSprite.spriteName == swipeOnSpriteName){
			setSwipeSprite.sprite2D = swipeOnSprite;
		}else if(swipeSprite.spriteName == swipeOffSpriteName){
			setSwipeSprite.sprite2D = swipeOffSprite;
		}
		
		swipeSprite.SetDirty();
	}
	
	public void Update(){
	
		swipeSprite.spriteName = (Prefences.p.IsSwipeActive())?swipeOnSpriteName:swipeOffSpriteName; 
		
		if(swipeSprite.spriteName == swipeOnSpriteName){
			setSwipeSprite.sprite2D = swipeOnSprite;
		}else if(swipeSprite.spriteName == swipeOffSpriteName){
			setSwipeSprite.sprite2D = swipeOffSprite;
		}
	}
}
