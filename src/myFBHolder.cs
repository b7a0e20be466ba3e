/*
 * Handles Facebook login and social features through the Facebook Unity SDK. Awake starts the SDK,
 * and Update logs in automatically once it is initialized if an earlier login was saved in
 * PlayerPrefs. After a successful login, the UI switches and the profile picture and first name
 * are requested separately, each retried once on error. The name is then stored in PlayerPrefs.
 * Share, invite, app request and page-opening actions are independent of the login flow, and game
 * time pauses while the SDK hides the game.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Facebook.Unity;
using System.Collections.Generic;
using System;
using System.Linq;
using Facebook.MiniJSON;

public class myFBHolder : MonoBehaviour
{
	//LOGIN
	public GameObject UIFBLoggedIn;
	public GameObject UIFBNotLoggedIn;
	public Text UIFBName;
	public Image profilePic;
	public Dictionary<string, string> profile;
	public string FBUrl;
	public bool autoMaticLOGIN;
	/// <summary>
	/// Limits the automatic login attempt to once for this component's lifetime.
	/// </summary>
	bool triedLogging;
	bool retriedPic, retriedName;
	public bool loggedIn;
	public UnityEngine.Texture imageData;

	public string userName = "none";
	void Awake ()
	{
		// Initialization completes asynchronously, which is why Update polls FB.IsInitialized
		// before logging in.
		FB.Init(SetInit, OnHideUnity);

		UIFBLoggedIn.SetActive (false);

		autoMaticLOGIN = true;
	}

	
	// Update is called once per frame
	void Update ()
	{

		if (autoMaticLOGIN == true) {

			// FB_Logged is only set to 1 by a successful AuthCallback, and a failed login does not
			// clear it.
			if (PlayerPrefs.GetInt ("FB_Logged") == 1) {
				
				if (triedLogging == false) {

					if (FB.IsInitialized) {
					
						FBLogin ();

					
						triedLogging = true;

					}
				}
			}
			

		}

	}


	void SetInit ()
	{

		Debug.Log ("FB init done");



		if (FB.IsLoggedIn) {
			print ("FB logged in on awake");

		} else {

			print ("FB not logged in on awake");

		}


	}

	void OnHideUnity(bool IsGameShown)
	{

		if (IsGameShown == false) {

			// Freezes game time while the SDK covers the game and restores normal speed when it
			// returns.
			Time.timeScale = 0;
		
		} else {

			Time.timeScale = 1;
		}

	}

	public void FBLogin ()
	{

		List<string> permissions = new List<string>();

		// Only the email read permission is requested.
		permissions.Add("email");

		FB.LogInWithReadPermissions(permissions, AuthCallback);

	}


	void AuthCallback (ILoginResult result)
	{

		if (FB.IsLoggedIn) {

			Debug.Log ("Login Completed");

			PlayerPrefs.SetInt ("FB_Logged", 1);

			DealWithFBMenus (true);

			loggedIn = true;

		} else {


			Debug.Log ("Login Failed");

			DealWithFBMenus (false);

		}


	}


	void DealWithFBMenus (bool isLoggedIn)
	{

		if (isLoggedIn) {

			UIFBLoggedIn.SetActive (true);
			UIFBNotLoggedIn.SetActive (false);

			// Each login may retry each request once.
			retriedPic = false;
			retriedName = false;
			// The two requests are independent, so their callbacks may arrive in either order.
			FB.API ("me/picture?type=square&height=128&width=128", HttpMethod.GET, DealWithProfilePic);



			FB.API ("/me?fields=id,first_name",HttpMethod.GET,DealWithUserName);


		} else {

			UIFBLoggedIn.SetActive (false);
			UIFBNotLoggedIn.SetActive (true);
		}

	}

	// From https://developers.facebook.com/docs/unity/reference/current/FB.API
	/// <summary>
	/// Constructs a Uri for the Pictures API given formatting parameters.
	/// </summary>
	/// <returns>The picture URL.</returns>
	/// <param name="facebookID">The Facebook ID for the user or object.</param>
	/// <param name="width">The desired width in pixels.</param>
	/// <param name="height">The desired height in pixels.</param>
	/// <param name="type">The type of thumbnail from a predefined set.
	/// 	small (50x50), normal (100x100), album (175x225), large,
	/// 	square.</param>
	public static string GetPictureURL(string facebookID, int? width = null, int? height = null, string type = null)
	{
		 // For example, ("me", 128, 128) builds "/me/picture" plus the query
		 // "&width=128&height=128", which gives "/me/picture?g&width=128&height=128". With no
		 // optional arguments, the path is returned with no query.
		 string url = string.Format("/{0}/picture", facebookID);
		 string query = width != null ? "&width=" + width.ToString() : "";
		 query += height != null ? "&height=" + height.ToString() : "";
		 query += type != null ? "&type=" + type : "";
		
		if (query != "") url += ("?g" + query);
		
		return url;
	}


	public static Dictionary<string, string>DeserializeJSONProfile(string response)
	{
		// Only first_name is copied into the returned dictionary; if that key is absent, the
		// dictionary is empty.
		var responseObject = Json.Deserialize(response) as Dictionary<string, object>; 
		object nameH;
		var dict = new Dictionary<string,string>();
		if (responseObject.TryGetValue ("first_name", out nameH)) {
			
			dict["first_name"] = (string) (nameH);
		}
		return dict;
	}

	void DealWithProfilePic (IGraphResult result)
	{



		if (result.Error != null) {

			print ("Problem Getting Profile Pic");
			// On a first error the picture is requested once more by another URL form.
			if (!retriedPic) {
				retriedPic = true;
				FB.API (GetPictureURL ("me",128, 128), HttpMethod.GET, DealWithProfilePic);
			}



			return;

		}



		// The sprite uses a fixed 128 by 128 rect from the texture's bottom-left corner, with its
		// pivot at Vector2.zero.
		profilePic.sprite = Sprite.Create (result.Texture, new Rect (0, 0, 128, 128), Vector2.zero);


		print("FB pic had dimensions : " + result.Texture.width + "," + result.Texture.height);

		imageData = result.Texture;

		// Set to white so the sprite is shown without a tint.
		profilePic.color = Color.white;
	
	}

	void DealWithUserName (IGraphResult result)
	{

		if (result.Error != null) {

			print ("Problem Getting Profile Pic");
			

			// On a first error the name is requested once more.
			if (!retriedName) {
				retriedName = true;
				FB.API ("/me?fields=id,first_name",HttpMethod.GET,DealWithUserName);
			}


			return;

		}

		profile = DeserializeJSONProfile(result.RawResult);
		userName = profile ["first_name"];

		UIFBName.text = userName;
		// The first name is also saved under PL_Name in PlayerPrefs.
		PlayerPrefs.SetString ("PL_Name", userName);
		print ("Player name setted to " + userName);

	}


	public void Share ()
	{

		// Shares a store link with a title, caption, description and picture, leaving the
		// recipient and media source empty; the result is only logged.
		FB.FeedShare (
			string.Empty,
			new Uri ("https://play.google.com/store/apps/details?id=com.example.MiniMilitia3D&hl=en"),
			"Mini Militia 3D",
			"Simply Amazing",
			"Check this game out!",
			new Uri ("http://game-studio.example/uploads/icon_game.png"), 
			string.Empty,
			ShareCallBack
		);


	}

	void ShareCallBack (IShareResult result)
	{

		Debug.Log ("Share On FB : " + result);
	}

	public void InviteFriends ()
	{

		// Sends an app invite with an app link and a preview image; the result is only logged.
		FB.Mobile.AppInvite(new System.Uri("https://fb.me/YOUR_APP_LINK_ID"), new System.Uri("http://game-studio.example/uploads/icon_game.png"), InviteCallBack);


	}

	void InviteCallBack (IAppInviteResult result)
	{

		Debug.Log ("Invite Success: " + result);




	}


	public void Challenge ()
	{

		string message = "Come and play agianst me, lets see if you can beat me!";

		// The "app_users" filter limits recipients to people who already use the app.
		List<object> filters = new List<object> {"app_users"};

		FB.AppRequest (
			message, null, filters, null, null, null,"Mini Militia 3D",
			DealWithChallenge);

	}

	void DealWithChallenge(IAppRequestResult result)
	{

		print (result.RawResult);

	}

	public void OpenFBPage ()
	{

		// Opens FBUrl, which is set in the inspector.
		Application.OpenURL (FBUrl);
	}

}
