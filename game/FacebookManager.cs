/*
 * Keeps one persistent Facebook SDK wrapper that initializes the SDK, logs in, sends friend
 * invites and shares a link, rewarding coins through PlayerPrefs. Awake stores the instance in
 * FBInstance, keeps it across scene loads and calls FB.Init when the SDK is not yet initialized.
 * OnInitComplete then starts a coroutine that polls until FB.IsInitialized and calls
 * FB.ActivateApp. CallFBLogin requests read permissions only once the SDK is initialized and the
 * player is not logged in. invite builds an app request from the FriendSelector fields, and
 * inviteCallBack and shareCallBack add coins under the InGameCoins key and show a notification
 * through GiftManager.
 */
using Facebook.Unity;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Facebook.MiniJSON;
using System.Linq;
using System;
using Pathfinding.Serialization.JsonFx;

public class FacebookManager : MonoBehaviour
{


    protected string lastResponse = string.Empty;
    public string FriendSelectorTitle = " INVITATION";
    public string FriendSelectorMessage = "INVITE YOU TO PLAY Cricket Play Premier League ";
    /// <summary>
    /// A JSON array string that MiniJSON parses into the filters list; text that does not parse to
    /// a list leaves filters null.
    /// </summary>
    public string FriendSelectorFilters = "[\"app_non_users\"]";
    /// <summary>
    /// Passed unchanged as the request's data string.
    /// </summary>
    public string FriendSelectorData = "{}";
    /// <summary>
    /// Comma-separated ids, split and passed after the filters as the ids to exclude; for example,
    /// "1,2" becomes {"1","2"}, and empty text passes null.
    /// </summary>
    public string FriendSelectorExcludeIds = string.Empty;
    /// <summary>
    /// Parsed to an int for maxRecipients; empty or non-numeric text leaves it null.
    /// </summary>
    public string FriendSelectorMax = "10";

    /// <summary>
    /// Call Backs of Facebook When Component load.
    /// </summary>
    public delegate void VoidCallback();

    public static string user_name;

    /// <summary>
    /// Set in Awake, so the most recently awakened manager wins.
    /// </summary>
    public static FacebookManager FBInstance = null;

    public static bool ispopup;
    /// <summary>
    /// Run once after a successful login and then cleared, so each assignment fires at most once.
    /// </summary>
    private VoidCallback callWhenFBLoggedIn;
    /// <summary>
    /// Run and cleared at the start of inviteCallBack, before the result is checked, so it fires on
    /// success, cancel, error and null alike.
    /// </summary>
    private VoidCallback callWhenFBInviteCompleted;

    /// <summary>
    /// Reached only from WaitForInitialisation, after FB.IsInitialized is true.
    /// </summary>
    void CallFBActivateApp()
    {
        Debug.Log("MyFBConsole:WaitForInitialisation:  7 ");
        FB.ActivateApp();
        Debug.Log("FB: CallFBActivateApp");
    }

    public void CallFBInit()
    {
        Debug.Log("MyFBConsole:CallFBInit:  2 ");
        // OnHideUnity receives whether the game is shown when the SDK hides or restores Unity.
        FB.Init(OnInitComplete, OnHideUnity);
    }

    void OnInitComplete()
    {
        Debug.Log("MyFBConsole:OnInitComplete:  3 ");
        StartCoroutine(WaitForInitialisation());
        // we got the result of isinitialised
        // we can send other API calls now
    }

    public IEnumerator WaitForInitialisation()
    {
        Debug.Log("MyFBConsole:WaitForInitialisation:  4 ");
        // Checks at once, then every second; the loop ends only when the SDK reports initialized,
        // so otherwise it keeps polling for the object's lifetime.
        while (true)
        {
            Debug.Log("MyFBConsole:WaitForInitialisation:  5 ");
            if (FB.IsInitialized)
            {
                Debug.Log("MyFBConsole:WaitForInitialisation:  6 ");
                CallFBActivateApp();
                break;
            }
            yield return new WaitForSeconds(1);
        }
    }

    void OnHideUnity(bool isGameShown)
    {
        Debug.Log("Is game showing? " + isGameShown);
    }

    // Awake function from Unity's MonoBehavior
    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake()
    {
        FBInstance = this;
        // Keeps the manager across scene loads; another instance created later still overwrites
        // FBInstance.
        DontDestroyOnLoad(this);
        Debug.Log("FB Manager :Awake:  0 ");
        // Skips a second FB.Init when an earlier manager already initialized the SDK.
        if (!FB.IsInitialized)
        {
            Debug.Log("FB Manager :Awake:  1 ");
            CallFBInit();
        }
        Debug.Log("in awake fb");


    }

    // Use this for initialization
    void Start()
    {
        Debug.Log("InFBSTART");

    }

    /// <summary>
    /// The shared link carries title and description. The result is rewarded in
    /// shareCallBack.
    /// </summary>
    public void postOnWall(string title, string description)
    {
        // Returns before the share dialog finishes, so any reward happens only later in
        // shareCallBack.
        FB.ShareLink(
                new Uri("http://share.example/game"),
                title,
                description,
                new Uri("https://images.example/share.png"),
                shareCallBack
        );
        Debug.Log("Running 3 ######################################");
    }

    // for facebook Login
    public void CallFBLogin()
    {
        Debug.Log("FBLoginBtn ");

        // Both failing guards only log an error; the caller gets no signal back.
        if (FB.IsInitialized)
        {
            Debug.Log("FBLoginBtn : FB is initialised");
            if (!FB.IsLoggedIn)
            {
                Debug.Log("FBLoginBtn : FB is initialised , not logedIn ");
                List<string> permissions = new List<string> { "public_profile", "email", "user_friends" };
                FB.LogInWithReadPermissions(permissions, LoginCallback);
            }
            else
            {
                Debug.Log("FBLoginBtn : FB is initialised , alreadyLoggedIn");
                Debug.LogError("AlreadyLoggedIn");
            }
        }
        else
        {
            Debug.LogError("NotInitialisedYet");
        }

    }

    // To Logins
    private void LoginCallback(IResult result)
    {

        // A null result ends the callback without running the pending login delegate.
        if (result == null)
        {
            Debug.Log("Null Response");
            return;
        }
        #region Error Log
        // Logs the first matching case in order: error, cancelled, non-empty raw result, else
        // empty.
        if (!string.IsNullOrEmpty(result.Error))
        {
            Debug.Log("Error Response:\n" + result.Error);
        }
        else if (result.Cancelled)
        {
            Debug.Log("Cancelled Response:\n" + result.RawResult);
        }
        else if (!string.IsNullOrEmpty(result.RawResult))
        {
            Debug.Log("Success Response:\n" + result.RawResult);
        }
        else
        {
            Debug.Log("Empty Response\n");
        }
        #endregion

        // Success is judged from FB.IsLoggedIn rather than from the result's fields.
        if (!FB.IsLoggedIn)
        {
            Debug.Log("Login cancelled by Player");

        }
        else
        {
            Debug.Log("Login was successful!");

            if (callWhenFBLoggedIn != null)
            {
                callWhenFBLoggedIn();
                callWhenFBLoggedIn = null;
            }

        }

    }


    #region FB Invite

    //For invititations
    public void invite()
    {
        // Any exception from building or sending the request is caught and logged as "Failed", so
        // callers see no error.
        try
        {
            CallAppRequestAsFriendSelector();
        }
        catch (Exception)
        {

            Debug.Log("Failed");

        }

    }

    private void CallAppRequestAsFriendSelector()
    {
        // For example, "10" gives 10, while "abc" throws, is caught and leaves the value null.
        int? maxRecipients = null;
        if (FriendSelectorMax != string.Empty)
        {
            try
            {
                maxRecipients = int.Parse(FriendSelectorMax);
            }
            catch (Exception)
            {

                Debug.Log("e.message");
            }

        }

        string[] to = FriendSelectorExcludeIds == string.Empty ?
            null : FriendSelectorExcludeIds.Split(',');

        List<object> filters = null;
        if (!string.IsNullOrEmpty(FriendSelectorFilters))
        {
            try
            {
                // With the default field value, this gives a list holding the single string
                // "app_non_users".
                filters = Json.Deserialize(FriendSelectorFilters) as List<object>;
            }
            catch (Exception)
            {
                Debug.Log("JSON Parse error");
            }

        }


        // No explicit recipients are passed, so the SDK shows its friend selector, limited by the
        // filters, exclusions and maximum.
        FB.AppRequest(
                FriendSelectorMessage,
                null,
                filters,
                to,
                maxRecipients,
                FriendSelectorData,
                FriendSelectorTitle,
                inviteCallBack
                );
    }

    protected void inviteCallBack(IAppRequestResult result)
    {

        if (callWhenFBInviteCompleted != null)
        {
            callWhenFBInviteCompleted();
            callWhenFBInviteCompleted = null;
        }

        if (result == null)
        {
            Debug.Log("Null Response");
            return;
        }

        #region Error

        if (!string.IsNullOrEmpty(result.Error))
        {
            Debug.Log("Error Response:\n" + result.Error);
        }
        else if (result.Cancelled)
        {
            Debug.Log("Cancelled Response:\n" + result.RawResult);
        }
        else if (!string.IsNullOrEmpty(result.RawResult))
        {
            Debug.Log("Success Response:\n" + result.RawResult);
        }
        else
        {
            Debug.Log("Empty Response\n");
        }
        #endregion

        // The reward path runs only when Error is null.
        if (result.Error != null)
        {
            Debug.Log("response fail ..");
        }
        else
        {
            if (result.To != null && result.To.Count() > 0)
            {
                Debug.Log("objectArray.Count(" + result.To.Count());
                Debug.Log("FB responce sucess for invite");

                // Three coins per recipient; for example, 4 invited friends add 12 coins, and a
                // missing InGameCoins key reads as 0.
                int coins = (result.To.Count()) * 3;
                PlayerPrefs.SetInt("InGameCoins", PlayerPrefs.GetInt("InGameCoins") + coins);
                GiftManager.instance.NotificationPanel(coins);
            }
            else
            {
                Debug.Log("no invite ");
            }

            Debug.Log("FB responce sucess for invite");
        }
    }
    #endregion

    #region FBPost


    /// <summary>
    /// Calls back when the Share dialog of the Facebook API completes and rewards coins if the link was posted.
    /// </summary>
    /// <param name="result">Result.</param>
    protected void shareCallBack(IShareResult result)
    {

        // A null result returns early with no reward.
        if (result == null)
        {
            Debug.Log("Null Response");
            return;

        }
        if (!string.IsNullOrEmpty(result.Error))
        {
            Debug.Log("Error Response:\n" + result.Error);
        }
        else if (result.Cancelled)
        {
            Debug.Log("Cancelled Response:\n" + result.RawResult);

        }
        else if (!string.IsNullOrEmpty(result.RawResult))
        {
            Debug.Log("Success Response:\n" + result.RawResult);
        }
        else
        {
            Debug.Log("Empty Response\n");
        }

        if (result.Error != null)
        {
            Debug.Log("response fail .. :" + result.ToString());
        }
        else
        {

            Debug.Log("FB responce sucess for share :" + result.ToString());
            // Reads the raw result with JsonFx; anything that is not a JSON object gives a null
            // dict.
            var dict = JsonReader.Deserialize(result.RawResult) as Dictionary<string, object>;

            // A result without a "posted" key counts as not posted and earns nothing.
            if (dict == null || !dict.ContainsKey("posted"))
            {
                Debug.Log(" dint post ");
                return;
            }
            object postedValue;
            if (dict.TryGetValue("posted", out postedValue))
            {
                // A value of true prints as "True" and lowers to "true", so it matches, while
                // false does not.
                if (postedValue.ToString().ToLower().Contains("true"))
                {

                    Debug.Log("FB Shared!!!!!");
                    // Each confirmed share adds a fixed 50 coins, independent of the title or
                    // description.
                    PlayerPrefs.SetInt("InGameCoins", PlayerPrefs.GetInt("InGameCoins") + 50);
                    GiftManager.instance.NotificationPanel(50);
                }
            }
            else
            {
                Debug.Log(" dint post ");
            }



        }
    }
    #endregion


}
