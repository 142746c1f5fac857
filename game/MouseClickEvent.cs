/*
 * On click, opens the link of the promoted entry that MoreApp currently shows, chosen by its
 * tempCount.
 */
using UnityEngine;


public class MouseClickEvent : MonoBehaviour
{
		string URL;

		public void setURL (string url)
		{
				URL = url;
		}


		void OnClick ()
		{
				Debug.Log ("Yes Mouse Clicked");
				Application.OpenURL (
				
						MoreApp.instance.robj.AppData [MoreApp.instance.tempCount].app_url
				);
		}
}
