/*
 * Requests a list of promoted apps keyed by androidID and shows one entry's image on InternalPart.
 * Start hides the sprite and starts the request. On success the sprite is shown, the JSON is
 * parsed into robj, and the parameterless showMoreApp picks an index and downloads its image. A
 * failed request or an empty list destroys InternalPart. The index persists in PlayerPrefs, so
 * each run advances one entry.
 */
using UnityEngine;
using System.Collections;
using Pathfinding.Serialization.JsonFx;
using System.Collections.Generic;

public class MoreApp : MonoBehaviour
{
		public string WPID;
		public string androidID;
		public Sprite OverICON;
		public RootObject robj = new RootObject ();
		string AppID;
		public static MoreApp instance;
		/// <summary>
		/// Index of the entry being shown, read by MouseClickEvent through instance.
		/// </summary>
		public int tempCount;
		public GameObject InternalPart;


		void Awake ()
		{
				AppID = androidID;
				instance = this;
		}

		void Start ()
		{
				this.GetComponent<UISprite> ().alpha = 0;
				Debug.Log ("----------start");
				StartCoroutine (getMoreAppJSON ());

		}

		IEnumerator getMoreAppJSON ()
		{
				string url = "https://dashboard.nordaro.com/MoreApps/MoreApp/search?val=" + WWW.EscapeURL (AppID);
				WWW www = new WWW (url);
				yield return www;

				Debug.Log ("--------sds" + www.text);


				if (www.error == null) {
						this.GetComponent<UISprite> ().alpha = 1;
						StartCoroutine (showMoreApp (www.text));
						Debug.Log ("----------Responded");
				} else {
						Destroy (InternalPart);
						Debug.Log ("----------Null Returned" + www.error);
				}
		}


		IEnumerator showMoreApp (string json)
		{

				yield return 0;

				Debug.Log ("-------before parse");

				robj = JsonReader.Deserialize<RootObject> (json);
				Debug.Log ("--------after parse");
				StartCoroutine (showMoreApp ());
		}

		IEnumerator showMoreApp ()
		{
				yield return 0;
				tempCount = PlayerPrefs.GetInt ("showCrossPromo");
				Debug.Log ("------finally showing");
				// An empty list has nothing to show, so the banner part goes as on a failed request.
				if (robj.AppData.Count == 0) {
						Destroy (InternalPart);
						yield break;
				}
				// Advances the stored index and wraps past the last entry: with 3 entries a stored
				// 1 becomes 2, and a stored 2 resets to 0, so the shown index always equals the
				// stored one.
				if (tempCount >= robj.AppData.Count - 1) {
						PlayerPrefs.SetInt ("showCrossPromo", 0);
						tempCount = 0;
				} else {
						tempCount++;
						PlayerPrefs.SetInt ("showCrossPromo", tempCount);
				}

				Debug.Log ("-------Temp Count" + tempCount);
				string path = robj.AppData [tempCount].img_url;

				WWW www = new WWW (path);
				yield return www;
				Debug.Log ("------after return www");
				InternalPart.GetComponent<UITexture> ().mainTexture = www.texture;
		}



}



public class AppData
{
		public string app_name { get; set; }
		public string app_url { get; set; }
		public string img_url { get; set; }
		public string in_house { get; set; }
}

public class RootObject
{
		public List<AppData> AppData { get; set; }
}
