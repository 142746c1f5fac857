/*
 * On click, opens the app URL of the MoreApp entry at its current tempCount index.
 */
using UnityEngine;
using UnityEngine.UI;

public class onclickcross : MonoBehaviour
{
    public void OnClick()
    {
        Debug.Log("OnClick CrossPromo");
        Application.OpenURL(MoreApp.instance.robj.AppData[MoreApp.instance.tempCount].app_url);
    }
}
