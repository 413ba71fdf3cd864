/*
 * Wraps the Facebook Unity SDK behind one plugin class. It logs the player in with read or publish
 * permissions, fetches the player's profile and friends, downloads their pictures, posts and reads
 * scores, sends and collects app requests (invites, ask-for and gift requests) and shares links.
 * Login flags, profile, friends and requests are kept in a FacebookDb model taken from
 * TechMgr.Datastore and saved to disk after most changes. Init must run first: it loads that model
 * and starts FB.Init, and the init callback then either refreshes the profile or clears the stored
 * state. Each public action stores its caller's callback in one property per action and starts an
 * SDK call; the matching private On...Complete handler screens the result with IsFBResultGetError,
 * parses the raw JSON with SimpleJSON and invokes the stored callback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Facebook.Unity;
using SimpleJSON;

/// <summary>
/// Manages all Facebook related functionality, including login/logout, managing and reading app request,
/// sharing, etc...
/// </summary>
public class OGFacebook : BasePlugin, IOGFacebook
{
    #region variables
    /// <summary>
    /// The persisted model that every feature reads and writes. It stays null until Init calls
    /// LoadDb, so IsGetReadPermission, IsGetPublishPermission and the request methods need Init to
    /// have run when the tech flags are on.
    /// </summary>
    private FacebookDb m_db = null;
    /// <summary>
    /// Copied from OGKey in Init. When empty, FB.Init is never called and ScoreGetMeAndFriends
    /// returns without calling back.
    /// </summary>
    private string m_facebookAppID;
	/// <summary>
	/// Prefix of the Open Graph action path in SendAndShareCustomStory; when empty that method
	/// returns without calling back.
	/// </summary>
	private string m_appNamespace;
    /// <summary>
    /// Set true just before a login dialog is opened. It is cleared by the login completion
    /// handlers, or by isLoging once more than one second has passed.
    /// </summary>
    private bool loginFlag;
    /// <summary>
    /// Value of TechMgr.Stats.AccumAppTimeInSeconds when the last login started; isLoging measures
    /// the pending time against it.
    /// </summary>
    private int lastLoginTime;
    #endregion

    #region Configurations
    /// <summary>
    /// Stamped into m_db.dbSchemaVersion on every LoadDb, whatever version the stored model had.
    /// </summary>
    private const int LatestOGFacebookDbSchemaVersion = 1;
    #endregion

    #region public properties and fields
    /// <summary>
    /// Reports the stored flag, not the SDK session. It can be true from disk at startup until
    /// OnInitComplete resets the model when FB.IsLoggedIn is false. Returns false when all tech is
    /// off or before LoadDb has run.
    /// </summary>
    public bool IsAppLoggedIn
    {
        get 
        {
            if (!OGKey.EnableAllTech)
            {
                return false;
            }
            if (m_db == null)
            {
                return false;
            }
            else
            {
                return m_db.isAppLoggedIn;
            }
        }
    }

    /// <summary>
    /// True only after a read login whose access token listed public_profile; cleared by DbReset.
    /// Reads m_db directly, so it needs LoadDb to have run.
    /// </summary>
    public bool IsGetReadPermission
    {
        get 
        {
            if (!OGKey.EnableAllTech)
            {
                return false;
            }
            return m_db.isGetReadPermission;
        }
    }

    /// <summary>
    /// True only after a publish login whose token listed publish_actions. ScorePostMe,
    /// ScoreDeleteMe and SendAndShareCustomStory refuse to run without it.
    /// </summary>
    public bool IsGetPublishPermission
    {
        get 
        {
            if (!OGKey.EnableAllTech)
            {
                return false;
            }
            return m_db.isGetPublishPermission;
        }
    }

    /// <summary>
    /// Hands out the live model instance, so changes a caller makes are the ones that later
    /// SaveModelToDisk calls write.
    /// </summary>
    public FacebookDb Db
    {
        get { return m_db; }
    }

	/// <summary>
	/// Recipient filter for the request dialogs. AppNonUser is sent as "app_non_users", AppUser as
	/// "app_users", and All sends no filter list at all.
	/// </summary>
	public enum FacebookFriendSeleter{
		AppNonUser = 0,
		AppUser = 1,
		All = 2
	}

    /// <summary>
    /// Result callback for most actions: true on success, false on SDK error, refusal or a
    /// cancelled dialog.
    /// </summary>
    public delegate void OnSuccessDelegate(bool isSuccess);
    #endregion



	#region read & publish login
	/// <summary>
	/// Starts an SDK login asking for public_profile and user_friends; the callback runs later from
	/// OnReadPermissionLoginComplete. With tech disabled, or while isLoging reports a login in
	/// progress, it returns without ever calling back.
	/// </summary>
	public void ReadPermissionLogin(OnSuccessDelegate callback)
    {
        if (!OGKey.EnableAllTech || !OGKey.EnableOGFacebook)
        {
            return;
        }
        if (LogEnabled)
        {
            Debug.Log("[OGFacebook].ReadPermissionLogin OnCalled");
        }

        if  (isLoging())
        {
            return;
        }
        
        // Marked before the SDK call so that a second tap within a second is dropped by isLoging
        // instead of opening a second dialog.
        loginFlag = true;
        lastLoginTime = TechMgr.Stats.AccumAppTimeInSeconds;
        
        // Only one read-login callback is kept; a later call replaces it, and only that latest
        // caller is notified.
        onReadPermissionLoginCompleteDelegate = callback;            
        List<string> permissions = new List<string>();
        
        permissions.Add("public_profile");
        permissions.Add("user_friends");
        
        FB.LogInWithReadPermissions(permissions, OnReadPermissionLoginComplete);
        
    }

    /// <summary>
    /// Clears loginFlag first, so a new login can start whatever this result turns out to be.
    /// </summary>
    private void OnReadPermissionLoginComplete(IResult result)
    {
        if (LogEnabled)
        {
            Debug.Log("[OGFacebook].OnReadPermissionLoginComplete: OnCalled");        
        }

        loginFlag = false;

        // On an SDK error the callback gets the flags still stored in the model, which may be true
        // from an earlier session; nothing in the model is changed.
        if (IsFBResultGetError(result, string.Format("[{0}].{1}", this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name)))
        { 
            //callback immediately if error catch from result (even DB is not empty)
            if (onReadPermissionLoginCompleteDelegate != null)
            {
                onReadPermissionLoginCompleteDelegate(this.IsAppLoggedIn && this.IsGetReadPermission);
            }
            return;
        }
        // Not logged in after the dialog, for example when the player closed it: the model is left
        // as it was and the callback reports the earlier stored state.
        if (!FB.IsLoggedIn)
        {
            if (LogEnabled)
            {
                Debug.Log("[OGFacebook].OnReadPermissionLoginComplete: login Failed result.Text = " + result.RawResult);
            }
        }
        else
        {
            // Only public_profile in the granted list sets the flags. If the token lacks it, the
            // flags keep their previous values and the callback may report false.
            foreach (var p in AccessToken.CurrentAccessToken.Permissions)
            {
                if (p == "public_profile")
                {
                    if (LogEnabled)
                    {
                        Debug.Log("[OGFacebook].OnCheckReadPermissionComplete: read permission login Successful!");
                    }
                    m_db.isGetReadPermission = true;
                    m_db.isAppLoggedIn = true;
                }
            }

            // A fresh login always refetches profile and friends, without waiting for the gap that
            // UpdateMeIfNeeded uses.
            UpdateMeImmediately();
        }        
        
        if (onReadPermissionLoginCompleteDelegate != null)
        {
            onReadPermissionLoginCompleteDelegate(this.IsAppLoggedIn && this.IsGetReadPermission);
        }
    }

    /// <summary>
    /// Same flow as ReadPermissionLogin, but asks only for publish_actions, shares the same
    /// loginFlag guard and reports through OnPublishPermissionLoginComplete.
    /// </summary>
    public void PublishPermissionLogin(OnSuccessDelegate callback)
    {
        if (!OGKey.EnableAllTech || !OGKey.EnableOGFacebook)
        {
            return;
        }
        if (LogEnabled)
        {
            Debug.Log("[OGFacebook].PublishPermissionLogin OnCalled");
        }
            
        if (isLoging()) {
            return;
        }
        loginFlag = true;
        lastLoginTime = TechMgr.Stats.AccumAppTimeInSeconds;
        
        onPublishPermissionLoginCompleteDelegate = callback;
        List<string> permissions = new List<string>();
           
        permissions.Add("publish_actions");
        FB.LogInWithPublishPermissions(permissions, OnPublishPermissionLoginComplete);

    }
        
    /// <summary>
    /// Mirrors OnReadPermissionLoginComplete, but checks for publish_actions and reports
    /// IsAppLoggedIn &amp;&amp; IsGetPublishPermission.
    /// </summary>
    private void OnPublishPermissionLoginComplete(IResult result)
    {
        if (LogEnabled)
        {
            Debug.Log("[OGFacebook].OnPublishPermissionLoginComplete: OnCalled");
        }

        loginFlag = false;

        if (IsFBResultGetError(result, string.Format("[{0}].{1}", this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name)))
        {
            //callback immediately when error catch from result (even DB is not empty)
            if (onPublishPermissionLoginCompleteDelegate != null)
            {
                onPublishPermissionLoginCompleteDelegate(this.IsAppLoggedIn && this.IsGetPublishPermission);
            }
            return;
        }
        if (!FB.IsLoggedIn)
        {
            if (LogEnabled)
            {
                Debug.Log("[OGFacebook].OnPublishPermissionLoginComplete: login Failed result.Text = " + result.RawResult);
            }
        }
        else
        {
            foreach (var p in AccessToken.CurrentAccessToken.Permissions)
            {
                // A granted publish_actions also marks the app as logged in, so a publish login
                // alone is enough for IsAppLoggedIn.
                if (p == "publish_actions")
                {
                    if (LogEnabled)
                    {
                        Debug.Log("[OGFacebook].OnPublishPermissionLoginComplete: publish permission login Successful!");
                    }
                    m_db.isGetPublishPermission = true;
                    m_db.isAppLoggedIn = true;
                }

            }
                
            UpdateMeImmediately();
        }

        
        if (onPublishPermissionLoginCompleteDelegate != null)
        {
            onPublishPermissionLoginCompleteDelegate(this.IsAppLoggedIn && this.IsGetPublishPermission);
        }

    }
    #endregion

    #region Logout
    /// <summary>
    /// Clears the local state through DbReset and calls back true at once; no SDK result is
    /// awaited.
    /// </summary>
    public void Logout(OnSuccessDelegate callback)
    {
        if (!OGKey.EnableAllTech || !OGKey.EnableOGFacebook)
        {
            return;
        }
        DbReset();
        onLogoutCompleteDelegate = callback;
        if (onLogoutCompleteDelegate != null)
        {
            onLogoutCompleteDelegate(true);
        }
    }

    /// <summary>
    /// Logs out of the SDK, clears the login flags, profile, friends and stored requests, then
    /// saves. The picture cache and the image files on disk are left as they are. OnInitComplete
    /// and isLoging call this too.
    /// </summary>
    private void DbReset()
    {
        FB.LogOut();

        m_db.isAppLoggedIn = false;
        m_db.isGetPublishPermission = false;
        m_db.isGetReadPermission = false;
        // Replaced with empty objects rather than null, so later code can read me.id and search
        // the lists without null checks.
        m_db.me = new FacebookUser();
        m_db.friends = new List<FacebookUser>();
        m_db.appRequests = new List<FacebookAppRequest>();

        TechMgr.Datastore.SaveModelToDisk<FacebookDb>();
    }
    #endregion

    #region Me & Friends
    /// <summary>
    /// Builds one Graph GET for the player's fields plus a nested friends edge with the same
    /// fields. For example, with OGKey.OGFacebookNumOfFriendsRequest at 50 the path ends in
    /// ",friends.limit(50).fields(id,name,...)". The picture is asked for at 200 by 200.
    /// </summary>
    private void RequestMe()
    {
        string fieldsString = "id,name,first_name,last_name,age_range,birthday,gender,picture.width(200).height(200)";
        string nodePath = "/me?fields=" + fieldsString + ",friends.limit(" + OGKey.OGFacebookNumOfFriendsRequest + ").fields(" + fieldsString
                                                        + ")";
        FB.API(nodePath, HttpMethod.GET, OnRequestMeComplete);
    }

    /// <summary>
    /// Merges the response into the model, matching users by id. Friends that are missing from the
    /// response are not removed. On an error nothing is changed or saved.
    /// </summary>
    private void OnRequestMeComplete(IResult result)
    {
        if (LogEnabled)
        {
            Debug.Log(string.Format("[{0}].{1}: called", this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name));
        }
        if (IsFBResultGetError(result, string.Format("[{0}].{1}", this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name)))
        {
            return;
        }
        
        if (LogEnabled)
        {
            Debug.Log(string.Format("[{0}].{1}: result.Text = {2}", this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, result.RawResult));
        }


        // Parsed once; the same tree holds the player's own fields at the top level and the
        // friends under friends.data.
        JSONNode jsonFBRequest = JSONNode.Parse(result.RawResult);

        //Update my facebook data
        if (m_db.me == null)
        {
            m_db.me = new FacebookUser();
        }
        UpdateFacebookUser(jsonFBRequest, m_db.me);

        JSONArray friendList = jsonFBRequest["friends"]["data"].AsArray;

        //Update friend data
        foreach (JSONNode f in friendList)
        {
            FacebookUser foundUser = null;
            string fbId = f["id"];
            // An entry with the player's own id is skipped, since the top-level fields already
            // filled m_db.me.
            if (m_db.me.id == fbId)
            {//self data was collected at first, skip
				continue;
            }
            else
            {
                // A null list is created empty, so there is nothing to search and the friend is
                // added as new.
                if (m_db.friends == null)
                {
                    m_db.friends = new List<FacebookUser>();
                }
                else
                {
                    foundUser = m_db.friends.Find(x => x.id == fbId);
                }

                // An unknown id gets a fresh FacebookUser appended before it is filled, so its
                // stored picture URL is null and the incoming one counts as changed.
                if (foundUser == null)
                {
                    foundUser = new FacebookUser();
                    m_db.friends.Add(foundUser);
                }
            }
            UpdateFacebookUser(f, foundUser);
            if (LogEnabled)
            {
                Debug.Log("friend id = " + f["id"]);
            }
        }

        // Read by UpdateMeIfNeeded to decide when the next refetch is due.
        m_db.lastRequestMeDt = System.DateTime.Now;
        TechMgr.Datastore.SaveModelToDisk<FacebookDb>();

        // Pictures are fetched in a coroutine after the save, so a new picture is stored as New
        // and is downloaded again after a restart that comes before the download finishes.
        StartCoroutine(DownloadUserPicturesIfNeeded());
    }

    /// <summary>
    /// Copies the Graph fields into the given user. pictureStatus becomes New only when the URL
    /// differs from the stored one. For example, a stored URL equal to the incoming one keeps an
    /// Available picture from being downloaded again.
    /// </summary>
    private void UpdateFacebookUser(JSONNode jnode, FacebookUser fbUser)
    {
        fbUser.id = jnode["id"];
        fbUser.gender = jnode["gender"];
        fbUser.name = jnode["name"];
        fbUser.firstName = jnode["first_name"];
        fbUser.lastName = jnode["last_name"];
        
        string pictureUrl = jnode["picture"]["data"]["url"];
        if (pictureUrl != fbUser.pictureUrl)
        {//user's photo have new photo
            fbUser.pictureUrl = pictureUrl;
            fbUser.pictureStatus = PictureStatus.New;
        }
        
        // AsInt and AsBool turn missing fields into their default values instead of throwing.
        fbUser.pictureWidthInPixel = jnode["picture"]["data"]["width"].AsInt;
        fbUser.pictureIsSilhouette = jnode["picture"]["data"]["is_silhouette"].AsBool;
    }

    /// <summary>
    /// Coroutine that walks the player first and then the friends, downloading each picture marked
    /// New one at a time and saving it as &lt;id&gt;.jpg under FacebookFolderPath. The first user
    /// with an empty URL, or the first failed download, ends the whole run, so the users after it
    /// wait for the next run.
    /// </summary>
    private IEnumerator DownloadUserPicturesIfNeeded()
    {
        if (m_db == null || m_db.friends == null)
        {
            if (LogEnabled)
            {
                Debug.Log("[OGFacebook] Friends data not loaded yet.\n" + "Skip Download Picture routine.");
            }

            yield break;
        }

        // The picture folder is created on first use, so File.WriteAllBytes below has a directory
        // to write into.
        if (!Directory.Exists(FacebookFolderPath))
        {
            Directory.CreateDirectory(FacebookFolderPath);
        }

        int downloadCount = 0;

        // A new list is used so that the player comes first and the downloads do not walk
        // m_db.friends directly.
        List<FacebookUser> fbUsers = new List<FacebookUser>();
        fbUsers.Add(m_db.me);
        fbUsers.AddRange(m_db.friends);

        foreach (FacebookUser fbUser in fbUsers)
        {
            string imageUrl = fbUser.pictureUrl;

            // An empty URL ends the routine instead of skipping this user.
            if (imageUrl == null || imageUrl.Length == 0)
            {
                Debug.LogWarningFormat("[OGFacebook] :: DownloadAdImagesIfNeeded() - imageUrl of [ {0} ] is empty in config.\n" +
                    "Verify OGServer cross sell config.", fbUser.id);
                yield break;//no need to try to download next images, because error is either by serve r or corrupt config file
            }

            if (fbUser.pictureStatus == PictureStatus.New)
            {
                if (m_logEnabled)
                {
                    Debug.Log("[OGFacebook] :: DownloadAdImagesIfNeeded () :: Downloading [ " + imageUrl + " ]...");
                }

                using (WWW www = new WWW(imageUrl))
                {
                    // Set before the yield, so the entry is not New while its download is still in
                    // flight.
                    fbUser.pictureStatus = PictureStatus.Downloading;

                    // Resumes once the WWW request has finished, successfully or not.
                    yield return www;

                    try
                    {
                        // A failed download stops the routine and puts this user back to New, so
                        // the next run tries it again.
                        if (!string.IsNullOrEmpty(www.error))
                        {
                            fbUser.pictureStatus = PictureStatus.New;
                            if (m_logEnabled)
                            {
                                Debug.LogWarning("[OGFacebook] :: DownloadAdImagesIfNeeded() - www.error = " + www.error);
                            }
                            yield break;//no need to try to download next images, because error is either by server or corrupt config file
                        }

                        // The file name comes from the user id, so a newer picture of the same
                        // user overwrites the older file; a sprite already cached for that id in
                        // m_userPictureCache is still what GetSpriteOfUserPicture returns.
                        string filename = fbUser.id + ".jpg";
                        string fullPath = Path.Combine(FacebookFolderPath, filename);
                        File.WriteAllBytes(fullPath, www.bytes);

                        fbUser.pictureFilename = filename;
                        fbUser.pictureStatus = PictureStatus.Available;
                        downloadCount++;

                        // Reports the user id of each new picture to a listener, if one is set.
                        if (this.onUserPictureUpdate != null)
                        {
                            onUserPictureUpdate(fbUser.id);
                        }

                        if (m_logEnabled)
                        {
                            Debug.Log("[OGFacebook] Image [ " + filename + " ] downloaded successfully. File size = "
                                + Mathf.RoundToInt((float)www.bytesDownloaded / 1024.0f) + " kb");
                        }
                    }
                    catch (System.Exception e)
                    {
                        Debug.LogError("[OGFacebook] Exception caught: " + e.ToString());
                    }
                }
            }
        }

        if (m_logEnabled)
        {
            Debug.Log("[OGFacebook] :: Download Images rountine completed! Downloaded [ " + downloadCount + " ] images.\n");
        }
        yield return null;
    }

    /// <summary>
    /// Returns a sprite for the player or a friend made from the downloaded file, loading and
    /// caching it on the first request. Returns null when tech is off, the id is unknown, the
    /// picture is not Available, the file is missing, or decoding throws.
    /// </summary>
    public Sprite GetSpriteOfUserPicture(string facebookId)
    {
        if (!OGKey.EnableAllTech || !OGKey.EnableOGFacebook)
        {
            return null;
        }
        Sprite texture = null;
        FacebookUser fbUser = null;
        // The player is checked first, then the friends list; the lookup is by id.
        if (m_db.me.id == facebookId)
        {
            fbUser = m_db.me;
        }
        else
        {
            fbUser = m_db.friends.Find(x => x.id == facebookId);
        }

        if (fbUser == null)
        {
            Debug.LogErrorFormat("[OGFacebook] GetSpriteOfUserPicture: facebookId [ {0} ] not found. Return Null.", facebookId);
            return null;
        }

        if (fbUser.pictureStatus != PictureStatus.Available)
        {
            return null;
        }

        string fullPath = null;
        if (fbUser.pictureFilename != null)
        {
            fullPath = Path.Combine(FacebookFolderPath, fbUser.pictureFilename);
        }
        // A missing file sends the status back to New, so the next DownloadUserPicturesIfNeeded
        // run fetches it again.
        if (fullPath == null || !File.Exists(fullPath))
        {
            fbUser.pictureStatus = PictureStatus.New;
            Debug.LogErrorFormat("[OGFacebook] GetSpriteOfUserPicture: facebookId [ {0} ] found but image file [ {1} ] not found although status == available. Return Null.", facebookId, fullPath);
            return null;
        }

        // The 2 by 2 texture is only a start: LoadImage resizes it to the decoded image. The
        // sprite covers the full image with its pivot in the centre, and is cached per id for
        // later calls.
        if (!m_userPictureCache.TryGetValue(facebookId, out texture))
        {
            try
            {
                byte[] bytes = File.ReadAllBytes(fullPath);
                Texture2D tex = new Texture2D(2, 2, TextureFormat.RGB24, false);
                tex.LoadImage(bytes);
                texture = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                m_userPictureCache.Add(facebookId, texture);
            }
            catch (System.Exception e)
            {
                // Nothing is cached when loading fails, so a later call tries the file again.
                Debug.LogError("[OGFacebook] Error during loading of texture [ " + fbUser.pictureFilename + " ] : " + e);
            }
        }

        if (texture != null && m_logEnabled)
        {
            Debug.Log("[OGFacebook] ProcessCsAppForFullPageAd :: Image [ " + fbUser.pictureFilename + " ] texture loaded successfully!");
        }

        return texture;
    }

    /// <summary>
    /// Signature of the listener told about a new picture, given the user's Facebook id.
    /// </summary>
    private delegate void OnUserPictureUpdate(string userId);

	#endregion

	#region Postscore & Check Highscore

	/// <summary>
	/// Posts the player's score. It calls back false at once when the SDK is not logged in or no
	/// publish permission is stored. A score of zero or less is logged and dropped without any
	/// callback.
	/// </summary>
	public void ScorePostMe(int score,OnSuccessDelegate callback){
        if (!OGKey.EnableAllTech || !OGKey.EnableOGFacebook)
        {
            return;
        }
		onScorePostMeCompleteDelegate = callback;
		if (!FB.IsLoggedIn) {
			if (LogEnabled) {
				Debug.Log ("[OGFacebook].ScorePostMe: post score failed, user not login yet");
			}
			if (onScorePostMeCompleteDelegate != null) {
				onScorePostMeCompleteDelegate (false);
			}
			return;
		}
		if (!IsGetPublishPermission)
		{
			if (LogEnabled) {
				Debug.Log ("[OGFacebook].ScorePostMe: post score failed, user not publish login yet");
			}
			if (onScorePostMeCompleteDelegate != null) {
				onScorePostMeCompleteDelegate (false);
			}
			return;
		}
			
		if (score <= 0) {
			Debug.LogError ("[OGFacebook].ScorePostMe: post score failed, score must greater than 0");
			return;
		}
			
		// For example, a score of 120 becomes the path "me/scores?score=120".
		FB.API("me/scores?score="+score, Facebook.Unity.HttpMethod.POST, OnScorePostMeComplete);
			
    }

	/// <summary>
	/// Success only when the body carries a true "success" field; any other body calls back false.
	/// </summary>
	private void OnScorePostMeComplete(IResult result){
		bool isSuccess = false;
		if (LogEnabled) {
			Debug.Log ("[OGFacebook].OnScorePostMeComplete: called");
		}
		if (IsFBResultGetError(result, string.Format("[{0}].{1}", this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name))) {
			if (onScorePostMeCompleteDelegate != null) {
				onScorePostMeCompleteDelegate (isSuccess);
			}
			return;
		}
			
		if (LogEnabled) {
			
			Debug.Log ("[OGFacebook].OnScorePostMeComplete: result.Text=" + result.RawResult);
		}
		JSONNode jsonFBRequest = JSONNode.Parse(result.RawResult);
		if (jsonFBRequest["success"].AsBool) {
			isSuccess = true;
		}

		if (onScorePostMeCompleteDelegate != null) {
			onScorePostMeCompleteDelegate (isSuccess);
		}
    }

	/// <summary>
	/// Reads the scores of the player and friends for this app. It calls back false when not logged
	/// in. With no app id it logs and returns without calling back.
	/// </summary>
	public void ScoreGetMeAndFriends(OnSuccessDelegate callback){
        if (!OGKey.EnableAllTech || !OGKey.EnableOGFacebook)
        {
            return;
        }
		onScoreGetMeAndFriendsCompleteDelegate = callback;
		if (!FB.IsLoggedIn) {
			if (LogEnabled) {
				Debug.Log ("[OGFacebook].ScoreGetMeAndFriends: get score failed, user not login yet");
			}
			if (onScoreGetMeAndFriendsCompleteDelegate != null) {
				onScoreGetMeAndFriendsCompleteDelegate (false);
			}
			return;
		}
		if (string.IsNullOrEmpty (m_facebookAppID)) {
			if (LogEnabled) {
				Debug.Log ("[OGFacebook].ScoreGetMeAndFriends: get score failed, user not set facebook id");
			}
			return;
		}

		// The path starts with the app id, for example "<appId>/scores?fields=score".
		FB.API (m_facebookAppID+"/scores?fields=score", Facebook.Unity.HttpMethod.GET, OnScoreGetMeAndFriendsComplete);

    }


	/// <summary>
	/// Reports success on any response without an error, including one with no score data. Scores
	/// are written onto the matching in-memory users only; this handler does not save the model.
	/// </summary>
	private void OnScoreGetMeAndFriendsComplete(IResult result)
	{
		bool isSuccess = false;
		if (LogEnabled) {
			Debug.Log ("[OGFacebook].OnScoreGetMeAndFriendsComplete: called");
		}

		if (IsFBResultGetError(result, string.Format("[{0}].{1}", this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name)))
		{
			if (onScoreGetMeAndFriendsCompleteDelegate != null) {
				onScoreGetMeAndFriendsCompleteDelegate (isSuccess);
			}
			return;
		}
		isSuccess = true;
		if (LogEnabled) {
			Debug.Log ("[OGFacebook].OnScoreGetMeAndFriendsComplete: result.Text=" + result.RawResult);
		}
		JSONNode jsonFBRequest = JSONNode.Parse(result.RawResult);
		if (jsonFBRequest["data"].AsArray.Count == 0) {
			if (LogEnabled) {
				Debug.Log ("[OGFacebook].OnScoreGetMeAndFriendsComplete: Have no score data");
			}
		} else {
			JSONArray scoreList = jsonFBRequest["data"].AsArray;
			foreach(JSONNode s in scoreList)
			{
				FacebookUser foundUser = null;
				string fbId = s["user"]["id"];
				// The player is matched first; friends are searched only when that list exists.
				if (m_db.me.id == fbId) {//check if self
					foundUser = m_db.me;
				}
				else if(m_db.friends!=null){
					foundUser = m_db.friends.Find(x => x.id == fbId);
				}

				// Scores of users not yet fetched by RequestMe are skipped rather than creating
				// new entries.
				if (foundUser == null) {
					//prevent error if user score check but friend's info not get yet
					if (LogEnabled) {
						Debug.LogWarning("[OGFacebook].OnScoreGetMeAndFriendsComplete: do not have data of "+fbId+" yet, skip to save score of this user");
					}
					continue;
				}
				foundUser.score = s["score"].AsInt;
			}
		}
		if (onScoreGetMeAndFriendsCompleteDelegate != null) {
			onScoreGetMeAndFriendsCompleteDelegate (isSuccess);
		}
	}

	/// <summary>
	/// Deletes the player's score. It needs an SDK login and the stored publish permission, and
	/// calls back false at once otherwise.
	/// </summary>
	public void ScoreDeleteMe(OnSuccessDelegate callback){
        if (!OGKey.EnableAllTech || !OGKey.EnableOGFacebook)
        {
            return;
        }
		onScoreDeleteMeCompleteDelegate = callback;
		if (!FB.IsLoggedIn) {
			if (LogEnabled) {
				Debug.Log ("[OGFacebook].ScoreDeleteMe: delete score failed, user not login yet");
			}
			if (onScoreDeleteMeCompleteDelegate != null) {
				onScoreDeleteMeCompleteDelegate (false);
			}
			return;
		}
		if (!IsGetPublishPermission)
		{
			if (LogEnabled) {
				Debug.Log ("[OGFacebook].ScoreDeleteMe: delete score failed, user not publish login yet");
			}
			if (onScoreDeleteMeCompleteDelegate != null) {
				onScoreDeleteMeCompleteDelegate (false);
			}
			return;
		}
			
		FB.API("me/scores?score", Facebook.Unity.HttpMethod.DELETE, OnScoreDeleteMeComplete);

    }

	/// <summary>
	/// As with posting, only a true "success" field in the body counts as success.
	/// </summary>
	private void OnScoreDeleteMeComplete(IResult result){
		bool isSuccess = false;
		if (LogEnabled) {
			Debug.Log ("[OGFacebook].OnScoreDeleteMeComplete: called");
		}

		if (IsFBResultGetError(result, string.Format("[{0}].{1}", this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name))) 
		{
			if (onScoreDeleteMeCompleteDelegate != null) {
				onScoreDeleteMeCompleteDelegate (isSuccess);
			}
			return;
		}

		if (LogEnabled) {
			Debug.Log ("[OGFacebook].OnScoreDeleteMeComplete:  result.Text=" + result.RawResult);
		}
		JSONNode jsonFBRequest = JSONNode.Parse(result.RawResult);
		if (jsonFBRequest ["success"].AsBool) {
			isSuccess = true;
		}

		if (onScoreDeleteMeCompleteDelegate != null) {
			onScoreDeleteMeCompleteDelegate (isSuccess);
		}
    }
	#endregion

	#region AND/Share

	/// <summary>
	/// Posts a custom Open Graph action. For example, namespace "mygame", action "beat", objectType
	/// "level", objectID "7" and explicitlyShared true give
	/// "me/mygame:beat?level=7&amp;fb:explicitly_shared=True", since bool.ToString is capitalised.
	/// It needs an SDK login and the stored publish permission.
	/// </summary>
	public void SendAndShareCustomStory(string actionType,string objectType,string objectID,bool explicitlyShared,OnSuccessDelegate callback)
	{
        if (!OGKey.EnableAllTech || !OGKey.EnableOGFacebook)
        {
            return;
        }
		if (LogEnabled) {
			Debug.Log ("[OGFacebook].SendAndShareStory: called");
		}
		OnSendAndShareCustomStoryCompleteDelegate = callback;
		if (!FB.IsLoggedIn || !IsGetPublishPermission) {
			if (LogEnabled) {
				Debug.Log ("[OGFacebook].SendAndShareStory: post story failed, user not publish login yet");
			}
			if (OnSendAndShareCustomStoryCompleteDelegate != null) {
				OnSendAndShareCustomStoryCompleteDelegate (false);
			}
			return;
		}
		// A missing namespace returns without calling back, unlike the login check above it.
		if(string.IsNullOrEmpty(m_appNamespace)){
			Debug.Log ("[OGFacebook].SendAndShareStory: post story failed, FacebookAppNamespace not set in OGKey");
			return;
		}
			
		FB.API ("me/" + m_appNamespace + ":" + actionType + "?" + objectType + "=" + objectID + "&fb:explicitly_shared=" + explicitlyShared.ToString (), Facebook.Unity.HttpMethod.POST, OnSendAndShareCustomStoryComplete);
    }

	/// <summary>
	/// Any response that passes IsFBResultGetError counts as success; the body is only logged.
	/// </summary>
	private void OnSendAndShareCustomStoryComplete(IResult result){
		if (LogEnabled) {
			Debug.Log (string.Format ("[{0}].{1}: called", this.GetType ().Name, System.Reflection.MethodBase.GetCurrentMethod ().Name));
		}

		if (IsFBResultGetError (result, string.Format ("[{0}].{1}", this.GetType ().Name, System.Reflection.MethodBase.GetCurrentMethod ().Name))) {
			if (OnSendAndShareCustomStoryCompleteDelegate != null) {
				OnSendAndShareCustomStoryCompleteDelegate (false);
			}
			return;
		}

		if (LogEnabled) {
			Debug.Log (string.Format ("[{0}].{1}: result.Text = {2}", this.GetType ().Name, System.Reflection.MethodBase.GetCurrentMethod ().Name, result.RawResult));
		}

		if (OnSendAndShareCustomStoryCompleteDelegate != null) {
			OnSendAndShareCustomStoryCompleteDelegate (true);
		}
	}

	/// <summary>
	/// Opens the invite dialog and tags the requests with the data string "invite", which
	/// CleanInviteRequest later looks for. A null maxRecipients leaves the limit to the SDK. It
	/// calls back false when not logged in.
	/// </summary>
	public void SendInviteRequest(string message, string title,int? maxRecipients = null,FacebookFriendSeleter filter = FacebookFriendSeleter.All,OnSuccessDelegate callback = null)
    {
        if (!OGKey.EnableAllTech || !OGKey.EnableOGFacebook)
        {
            return;
        }
		if (LogEnabled) {
			Debug.Log ("[OGFacebook].SendInviteRequest: called");
		}

		onSendInviteRequestCompleteDelegate = callback;
		if (!FB.IsLoggedIn) {
			if (LogEnabled) {
				Debug.Log ("[OGFacebook].SendInviteRequest: FB not login, invite failed");
			}
			if (onSendInviteRequestCompleteDelegate != null) {
				onSendInviteRequestCompleteDelegate (false);
			}
			return;
		}
		List<object> filters = new List<object>();
		switch (filter) {
		case FacebookFriendSeleter.All:
			//can't add app_non_users, app_users not support yet
			break;
		case FacebookFriendSeleter.AppNonUser:
			filters.Add("app_non_users");
			break;
		case FacebookFriendSeleter.AppUser:
			filters.Add("app_users");
			break;
		}
		// Arguments in order: message, no fixed recipients, the filter list or null when empty, no
		// excluded ids, the recipient cap, data "invite", title, callback.
		FB.AppRequest(
			message,
			null,
			filters.Count>0?filters:null,
			null,
			maxRecipients,
			"invite",
			title,
			OnSendInviteRequestComplete
		);

    }
		
	/// <summary>
	/// Success unless the body has a true "cancelled" field, so closing the dialog reports false.
	/// </summary>
	private void OnSendInviteRequestComplete(IResult result)
	{
		bool isSuccess = false;
		if (LogEnabled) {
			Debug.Log ("[OGFacebook].OnSendInviteRequestComplete: called");
		}

		if (IsFBResultGetError(result, string.Format("[{0}].{1}", this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name)))
		{
			if (onSendInviteRequestCompleteDelegate != null) {
				onSendInviteRequestCompleteDelegate (isSuccess);
			}
			return;
		}

		if (LogEnabled) {
			Debug.Log ("[OGFacebook].OnSendInviteRequestComplete:  result.Text=" + result.RawResult);
		}
		JSONNode jsonFBRequest = JSONNode.Parse(result.RawResult);
		if (!jsonFBRequest ["cancelled"].AsBool) {
			isSuccess = true;
		}

		if (onSendInviteRequestCompleteDelegate != null) {
			onSendInviteRequestCompleteDelegate (isSuccess);
		}

	}
	/// <summary>
	/// Fetches the player's incoming app requests so that invites can be deleted;
	/// RefreshGiftRequests starts it after each refresh.
	/// </summary>
	private void CleanInviteRequest()
	{
		if (LogEnabled) {
			Debug.Log ("[OGFacebook].CleanInviteRequest: called");
		}
		FB.API("me/apprequests",HttpMethod.GET,OnCleanInviteRequestComplete);
	}
	/// <summary>
	/// Goes through the incoming requests and deletes those tagged "invite"; errors are logged and
	/// nothing is reported back.
	/// </summary>
	private void OnCleanInviteRequestComplete(IResult result){

		if (LogEnabled) {
			Debug.Log ("[OGFacebook].OnCleanInviteRequestComplete:  called");
		}
		if (IsFBResultGetError(result, string.Format("[{0}].{1}", this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name)))
		{
			return;
		}
		if (LogEnabled) {
			Debug.Log ("[OGFacebook].OnCleanInviteRequestComplete:  result.Text=" + result.RawResult);
		}
		JSONNode jsonFBRequest = JSONNode.Parse(result.RawResult);
		if (jsonFBRequest["data"].AsArray.Count == 0) {
			if (LogEnabled) {
				Debug.Log ("[OGFacebook].OnCleanInviteRequestComplete: Have no request data");
			}
		} else {
			JSONArray requestList = jsonFBRequest["data"].AsArray;
			foreach(JSONNode a in requestList){
				// Matches the data string set by SendInviteRequest; requests tagged "gift" are
				// left for RefreshGiftRequests.
				if((string)a["data"]=="invite")
				{
					DeleteRequest ((string)a["id"]);
				}
			}
		} 
	}

	/// <summary>
	/// Sends an ask-for request to the given user ids with data "gift". An empty array calls back
	/// false without opening a dialog; so does a missing SDK login.
	/// </summary>
	public void SendAskforRequest(string message,string title,string objectId,string[] toUserId,OnSuccessDelegate callback)
	{
        if (!OGKey.EnableAllTech || !OGKey.EnableOGFacebook)
        {
            return;
        }
		if (LogEnabled) {
			Debug.Log (string.Format("[{0}].{1}: called", this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name));
		}

		onSendAskforRequestCompleteDelegate = callback;
		if (!FB.IsLoggedIn) {
			if (LogEnabled) {
				Debug.Log (string.Format("[{0}].{1}: FB not login, failed", this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name));
			}
			if (onSendAskforRequestCompleteDelegate != null) {
				onSendAskforRequestCompleteDelegate (false);
			}
			return;
		}
		if (toUserId.Count () == 0) {
			//no user selected, cancel invite
			if (onSendAskforRequestCompleteDelegate != null) {
				onSendAskforRequestCompleteDelegate (false);
			}
			return;
		}
		// This overload passes fixed recipients, so no filter applies; the action type and object
		// id identify what is being asked for.
		FB.AppRequest(
			message,
			OGActionType.ASKFOR,
			objectId,
			toUserId,
			"gift",
			title,
			OnSendAskforRequestComplete
		);
    }

	/// <summary>
	/// Same as the overload above, but lets the player pick recipients in the dialog, narrowed by
	/// the filter and the cap.
	/// </summary>
	public void SendAskforRequest(string message,string title,string objectId,int? maxRecipients = null,FacebookFriendSeleter filter = FacebookFriendSeleter.All,OnSuccessDelegate callback = null)
    {
        if (!OGKey.EnableAllTech || !OGKey.EnableOGFacebook)
        {
            return;
        }
        if (LogEnabled) {
			Debug.Log (string.Format("[{0}].{1}: called", this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name));
		}

		onSendAskforRequestCompleteDelegate = callback;
		if (!FB.IsLoggedIn) {
			if (LogEnabled) {
				Debug.Log (string.Format("[{0}].{1}: FB not login, failed", this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name));
			}
			if (onSendAskforRequestCompleteDelegate != null) {
				onSendAskforRequestCompleteDelegate (false);
			}
			return;
		}
		List<object> filters = new List<object>();
		switch (filter) {
		case FacebookFriendSeleter.All:
			//can't add app_non_users, app_users not support yet
			break;
		case FacebookFriendSeleter.AppNonUser:
			filters.Add("app_non_users");
			break;
		case FacebookFriendSeleter.AppUser:
			filters.Add("app_users");
			break;
		}
		      
		OGActionType actionType = OGActionType.ASKFOR;
		FB.AppRequest(
			message,
			actionType,
			objectId,
			filters.Count>0?filters:null,
			null,
			maxRecipients,
			"gift",
			title,
			OnSendAskforRequestComplete
			);

    }

	/// <summary>
	/// Success unless the dialog reports "cancelled" as true.
	/// </summary>
	private void OnSendAskforRequestComplete(IResult result)
	{
		if (LogEnabled) {
			Debug.Log (string.Format ("[{0}].{1}: called", this.GetType ().Name, System.Reflection.MethodBase.GetCurrentMethod ().Name));
		}

		bool isSuccess = false;
		if (IsFBResultGetError (result, string.Format ("[{0}].{1}", this.GetType ().Name, System.Reflection.MethodBase.GetCurrentMethod ().Name)))
		{
			if (onSendAskforRequestCompleteDelegate != null) {
				onSendAskforRequestCompleteDelegate (isSuccess);
			}
			return;
		}

		if (LogEnabled) {
			Debug.Log (string.Format ("[{0}].{1}: result.Text = {2}", this.GetType ().Name, System.Reflection.MethodBase.GetCurrentMethod ().Name, result.RawResult));
		}
		JSONNode jsonFBRequest = JSONNode.Parse(result.RawResult);
		if (!jsonFBRequest ["cancelled"].AsBool) {
			isSuccess = true;

		}

		if (onSendAskforRequestCompleteDelegate != null) {
			onSendAskforRequestCompleteDelegate (isSuccess);
		}

	}
	/// <summary>
	/// Lazily created list of the requests a reply acts on. ReplyAskforRequest clears and refills
	/// it, and ReceiveGiftRequest also appends to it. OnReplyAskforRequestComplete deletes whatever
	/// the list holds when it runs.
	/// </summary>
	private List<FacebookAppRequest> apprequestsTemp
	{
		get{
			if (_apprequestsTemp == null) {
				_apprequestsTemp = new List<FacebookAppRequest> ();
			}
			return _apprequestsTemp;
		}
	}
	private List<FacebookAppRequest> _apprequestsTemp;
    /// <summary>
    /// Answers stored ask-for requests by sending a SEND gift request back to their senders. Only
    /// ids that match a stored "askfor" request not already waiting for deletion are used. The
    /// answered requests are deleted only after the dialog succeeds.
    /// </summary>
    public void ReplyAskforRequest(string message, string title, string objectId,string[] requestId, OnSuccessDelegate callback)
    {
        if (!OGKey.EnableAllTech || !OGKey.EnableOGFacebook)
        {
            return;
        }
		if (LogEnabled) {
			Debug.Log(string.Format("[{0}].{1}: called", this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name));
		}
		onReplyAskforRequestCompleteDelegate = callback;
		if (!FB.IsLoggedIn) {
			if (LogEnabled) {
				Debug.Log(string.Format("[{0}].{1}: FB not login, failed", this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name));
			}
			if (onReplyAskforRequestCompleteDelegate != null) {
				onReplyAskforRequestCompleteDelegate (false);
			}
			return;
		}
		apprequestsTemp.Clear();
		foreach (string item in requestId) {
			// An id listed twice finds the same stored request twice, since nothing is flagged
			// until the reply succeeds.
			FacebookAppRequest requestItem = m_db.appRequests.Find (x => x.id == item && x.actionType == "askfor" && !x.isWaitForDelete);
			if (requestItem != null) {
				apprequestsTemp.Add(requestItem);
			}
		}
		// When no id matched, the callback gets false and no dialog opens.
		if (apprequestsTemp.Count==0) {
			if (LogEnabled) {
				Debug.Log(string.Format("[{0}].{1}: No app requests to reply", this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name));
			}
			if (onReplyAskforRequestCompleteDelegate != null) {
				onReplyAskforRequestCompleteDelegate (false);
			}
			return;
		}
		// Recipients are the senders of the picked requests; two requests from one person list
		// that person twice.
		List<string> replyTargetIdList = new List<string>();
		foreach (var item in apprequestsTemp) {
			replyTargetIdList.Add (item.fromUserId);
		}
		FB.AppRequest(
			message,
			OGActionType.SEND,
			objectId,
			replyTargetIdList.ToArray(),
			"gift",
			title,
			OnReplyAskforRequestComplete
			);

    }
	/// <summary>
	/// Collects every stored ask-for request not waiting for deletion and hands them to
	/// ReplyAskforRequest, which also does the login check.
	/// </summary>
	public void ReplyAllAskforRequest(string message, string title, string objectId, OnSuccessDelegate callback){
        if (!OGKey.EnableAllTech || !OGKey.EnableOGFacebook)
        {
            return;
        }
        if (LogEnabled)
        {
			Debug.Log(string.Format("[{0}].{1}: called", this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name));
		}
		List<string> requestIdTemp = new List<string>();
		foreach (var item in m_db.appRequests) {
			if (item.actionType=="askfor" && !item.isWaitForDelete) {
				requestIdTemp.Add (item.id);
			}
		}
		ReplyAskforRequest (message,title,objectId,requestIdTemp.ToArray(),callback);
    }
    /// <summary>
    /// After a reply that was not cancelled, each request in apprequestsTemp is flagged and deleted
    /// on the server. An error or a cancelled dialog leaves them stored for another try.
    /// </summary>
    private void OnReplyAskforRequestComplete(IResult result)
    {
        if (LogEnabled)
        {
            Debug.Log(string.Format("[{0}].{1}: called", this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name));
        }

        bool isSuccess = false;
        if (IsFBResultGetError(result, string.Format("[{0}].{1}", this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name)))
        {
            if (onReplyAskforRequestCompleteDelegate != null)
            {
                onReplyAskforRequestCompleteDelegate(isSuccess);
            }
            return;
        }

        if (LogEnabled)
        {
            Debug.Log(string.Format("[{0}].{1}: result.Text = {2}", this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, result.RawResult));
        }
        JSONNode jsonFBRequest = JSONNode.Parse(result.RawResult);
        if (!jsonFBRequest["cancelled"].AsBool)
        {
			isSuccess = true;
			foreach (var item in apprequestsTemp) {
				DeleteRequest (item.id);
			}
        }

        if (onReplyAskforRequestCompleteDelegate != null)
        {
			onReplyAskforRequestCompleteDelegate(isSuccess);
        }
    }

	/// <summary>
	/// Sends a SEND gift request to the given user ids with data "gift"; an empty array or a
	/// missing SDK login calls back false.
	/// </summary>
	public void SendGiftRequest(string message, string title, string objectId, string[] toUserId, OnSuccessDelegate callback)
	{
        if (!OGKey.EnableAllTech || !OGKey.EnableOGFacebook)
        {
            return;
        }
		if (LogEnabled) {
			Debug.Log (string.Format ("[{0}].{1}: called", this.GetType ().Name, System.Reflection.MethodBase.GetCurrentMethod ().Name));
		}

		onSendGiftRequestCompleteDelegate = callback;
		if (!FB.IsLoggedIn) {
			if (LogEnabled) {
				Debug.Log (string.Format ("[{0}].{1}: FB not login, failed", this.GetType ().Name, System.Reflection.MethodBase.GetCurrentMethod ().Name));
			}
			if (onSendGiftRequestCompleteDelegate != null) {
				onSendGiftRequestCompleteDelegate (false);
			}
			return;
		}
		if (toUserId.Count () == 0) {
			if (onSendGiftRequestCompleteDelegate != null) {
				onSendGiftRequestCompleteDelegate (false);
			}
			return;
		}
		FB.AppRequest (
			message,
			OGActionType.SEND,
			objectId,
			toUserId,
			"gift",
			title,
			OnSendGiftRequestComplete
		);
    }
	/// <summary>
	/// Dialog-based overload of SendGiftRequest, with the recipient filter and cap chosen as in
	/// SendInviteRequest.
	/// </summary>
	public void SendGiftRequest(string message, string title, string objectId,int? maxRecipients = null,FacebookFriendSeleter filter = FacebookFriendSeleter.All,OnSuccessDelegate callback = null)
    {
        if (!OGKey.EnableAllTech || !OGKey.EnableOGFacebook)
        {
            return;
        }
		if (LogEnabled) {
			Debug.Log (string.Format ("[{0}].{1}: called", this.GetType ().Name, System.Reflection.MethodBase.GetCurrentMethod ().Name));
		}

		onSendGiftRequestCompleteDelegate = callback;
		if (!FB.IsLoggedIn) {
			if (LogEnabled) {
				Debug.Log (string.Format ("[{0}].{1}: FB not login, failed", this.GetType ().Name, System.Reflection.MethodBase.GetCurrentMethod ().Name));
			}
			if (onSendGiftRequestCompleteDelegate != null) {
				onSendGiftRequestCompleteDelegate (false);
			}
			return;
		}
		List<object> filters = new List<object>();
		switch (filter) {
		case FacebookFriendSeleter.All:
			//can't add app_non_users, app_users not support yet
			break;
		case FacebookFriendSeleter.AppNonUser:
			filters.Add("app_non_users");
			break;
		case FacebookFriendSeleter.AppUser:
			filters.Add("app_users");
			break;
		}

		OGActionType actionType = OGActionType.SEND;
		FB.AppRequest (
			message,
			actionType,
			objectId,
			filters.Count>0?filters:null,
			null,
			maxRecipients,
			"gift",
			title,
			OnSendGiftRequestComplete
		);
    }

	/// <summary>
	/// Success unless the body reports "cancelled" as true.
	/// </summary>
	private void OnSendGiftRequestComplete(IResult result)
	{
		if (LogEnabled) {
			Debug.Log (string.Format ("[{0}].{1}: called", this.GetType ().Name, System.Reflection.MethodBase.GetCurrentMethod ().Name));
		}

		bool isSuccess = false;
		if (IsFBResultGetError (result, string.Format ("[{0}].{1}", this.GetType ().Name, System.Reflection.MethodBase.GetCurrentMethod ().Name)))
		{
			if (onSendGiftRequestCompleteDelegate != null) {
				onSendGiftRequestCompleteDelegate (isSuccess);
			}
			return;
		}

		if (LogEnabled) {
			Debug.Log (string.Format ("[{0}].{1}: result.Text = {2}", this.GetType ().Name, System.Reflection.MethodBase.GetCurrentMethod ().Name, result.RawResult));
		}
		JSONNode jsonFBRequest = JSONNode.Parse(result.RawResult);
		if (!jsonFBRequest ["cancelled"].AsBool) {
			isSuccess = true;

		}

		if (onSendGiftRequestCompleteDelegate != null) {
			onSendGiftRequestCompleteDelegate (isSuccess);
		}

	}

	/// <summary>
	/// Receives the object ids of the gifts that were accepted.
	/// </summary>
	public delegate void OnReceiveGiftCompleteDelegate(List<string> objectId); 

    /// <summary>
    /// Accepts stored gift requests without any dialog or login check. Each id that matches a
    /// stored "send" request gives its objectId and is deleted, and the callback runs at once with
    /// the collected ids, before the server deletes finish. For example, ids ["a","b"] where only
    /// "a" is stored give one object id.
    /// </summary>
    public void ReceiveGiftRequest(string[] requestId, OnReceiveGiftCompleteDelegate callback)
    {
        if (!OGKey.EnableAllTech || !OGKey.EnableOGFacebook)
        {
            return;
        }
        if (this.LogEnabled)
        {
            Debug.Log(string.Format("[{0}].{1}: called", this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name));
        }

        onReceiveGiftCompleteDelegate = callback;

		List<string> objectIdList = new List<string>();
		foreach (string item in requestId) {
			FacebookAppRequest requestItem = m_db.appRequests.Find(x=>x.id == item && x.actionType == "send" && !x.isWaitForDelete);
			// The same id listed twice counts once: the first pass flags the request through
			// DeleteRequest, so the second Find misses it.
			if (requestItem != null && !requestItem.isWaitForDelete)
			{
				apprequestsTemp.Add (requestItem);
				objectIdList.Add (requestItem.objectId);
				// Flags the stored request before the server replies, so later receive or reply
				// calls ignore it even if the delete fails.
				DeleteRequest (item);
			}
		}
        if (onReceiveGiftCompleteDelegate != null)
        {
            onReceiveGiftCompleteDelegate(objectIdList);
        }
    }
	/// <summary>
	/// Gathers every stored "send" request not waiting for deletion and passes the ids to
	/// ReceiveGiftRequest.
	/// </summary>
	public void ReceiveAllGiftRequest(OnReceiveGiftCompleteDelegate callback)
	{
        if (!OGKey.EnableAllTech || !OGKey.EnableOGFacebook)
        {
            return;
        }
        if (this.LogEnabled)
        {
            Debug.Log(string.Format("[{0}].{1}: called", this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name));
        }

		List<string> requestIdTemp = new List<string>();
		foreach (var item in m_db.appRequests) {
			if (item.actionType == "send" && !item.isWaitForDelete) {
				requestIdTemp.Add (item.id);
			}
		}
		ReceiveGiftRequest (requestIdTemp.ToArray (), callback);
	}
    #endregion

	#region Request
    /// <summary>
    /// Fetches up to OGKey.OGFacebookNumOfAppRequest incoming requests with the fields that
    /// OnRefreshGiftRequestsComplete copies. It calls back false when not logged in.
    /// </summary>
    public void RefreshGiftRequests(OnSuccessDelegate callback)
    {
        if (!OGKey.EnableAllTech || !OGKey.EnableOGFacebook)
        {
            return;
        }
        if (LogEnabled) {
			Debug.Log (string.Format ("[{0}].{1}: called", this.GetType ().Name, System.Reflection.MethodBase.GetCurrentMethod ().Name));
		}

		onRefreshGiftRequestsCompleteDelegate = callback;
		if (!FB.IsLoggedIn) {
			if (LogEnabled) {
				Debug.Log (string.Format ("[{0}].{1}: FB not login, failed", this.GetType ().Name, System.Reflection.MethodBase.GetCurrentMethod ().Name));
			}
			if (onRefreshGiftRequestsCompleteDelegate != null) {
				onRefreshGiftRequestsCompleteDelegate (false);
			}
			return;
		}

		FB.API ("me/apprequests?fields=action_type,data,from,id,message,object,to,created_time&limit=" + OGKey.OGFacebookNumOfAppRequest, Facebook.Unity.HttpMethod.GET, OnRefreshGiftRequestsComplete);

    }

	/// <summary>
	/// Adds new "gift" requests to the model, sends the delete again for stored ones still flagged,
	/// drops every flagged entry, starts invite cleanup, saves and calls back true. Stored requests
	/// absent from the response are kept.
	/// </summary>
	private void OnRefreshGiftRequestsComplete(IResult result)
	{
		bool isSuccess = false;
		if (IsFBResultGetError(result, string.Format("[{0}].{1}", this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name)))
		{
			if (onRefreshGiftRequestsCompleteDelegate != null) {
				onRefreshGiftRequestsCompleteDelegate (isSuccess);
			}
			return;
		}
		isSuccess = true;
		if (LogEnabled) {
			Debug.Log (string.Format ("[{0}].{1}: result.Text = {2}", this.GetType ().Name, System.Reflection.MethodBase.GetCurrentMethod ().Name, result.RawResult));
		}
		JSONNode jsonFBRequest = JSONNode.Parse(result.RawResult);
		if (m_db.appRequests == null) {
			m_db.appRequests = new List<FacebookAppRequest>();
		}
		if (jsonFBRequest["data"].AsArray.Count == 0) {
			if (LogEnabled) {
				Debug.Log (string.Format (
					"[{0}].{1}: Have no request data",
					this.GetType ().Name,
					System.Reflection.MethodBase.GetCurrentMethod ().Name
				));
			}
		} else {
			JSONArray requestList = jsonFBRequest["data"].AsArray;
			foreach(JSONNode a in requestList){
					// Both ask-for and gift sends use the data string "gift"; action_type, stored
					// as actionType, tells them apart later.
					if((string)a["data"]=="gift")
					{
						FacebookAppRequest apprequest = new FacebookAppRequest();
						apprequest.id =(string)a["id"];
						apprequest.data =(string)a["data"];
						apprequest.actionType = (string)a["action_type"];
						apprequest.fromUserId =  (string)a["from"]["id"];
						apprequest.fromUserName = (string)a["from"]["name"];
						apprequest.objectId = (string)a["object"]["id"];
						apprequest.objectTitle = (string)a["object"]["title"];
						apprequest.isWaitForDelete = false;
						// A known id keeps its stored values; only unseen ids are added.
						if (m_db.appRequests.Find (x => x.id == apprequest.id) == null) {//not in db
							m_db.appRequests.Add (apprequest);
						} else {
							// The server still returns a request flagged for deletion, so its
							// earlier delete may not have gone through and is sent again.
							if (m_db.appRequests.Find (x => x.id == apprequest.id).isWaitForDelete == true) {//in db & waiting for delete
								DeleteRequest (apprequest.id);
							}
						}
					}
			}
		}
		// Runs after the loop so that entries flagged during it are also dropped before the save.
		RemoveIsWaitForDeleteRequest();
		// Runs on its own; its result does not affect the callback below.
		CleanInviteRequest();
        TechMgr.Datastore.SaveModelToDisk<FacebookDb>();

		if (onRefreshGiftRequestsCompleteDelegate != null) {
			onRefreshGiftRequestsCompleteDelegate (isSuccess);
		}

	}
	/// <summary>
	/// Flags the stored request, if any, and sends a DELETE to the request id path. The flag keeps
	/// it out of the reply and receive methods until RemoveIsWaitForDeleteRequest removes it.
	/// </summary>
	private void DeleteRequest(string requestId)
	{
		if (LogEnabled) {
			Debug.Log (string.Format ("[{0}].{1}: called", this.GetType ().Name, System.Reflection.MethodBase.GetCurrentMethod ().Name));
		}
		if (m_db.appRequests.Find (x => x.id == requestId) != null) {//already in db
			m_db.appRequests.Find (x => x.id == requestId).isWaitForDelete = true;
		}
		FB.API (requestId, Facebook.Unity.HttpMethod.DELETE, OnDeleteRequestComplete);
	}

	/// <summary>
	/// A failed delete is only logged; the entry stays flagged, and the next refresh sends the
	/// delete again if the server still lists it.
	/// </summary>
	private void OnDeleteRequestComplete(IResult result){
		if (LogEnabled) {
			Debug.Log (string.Format ("[{0}].{1}: called", this.GetType ().Name, System.Reflection.MethodBase.GetCurrentMethod ().Name));
		}
		if (IsFBResultGetError (result, string.Format ("[{0}].{1}", this.GetType ().Name, System.Reflection.MethodBase.GetCurrentMethod ().Name))) {
			return;
		}
		if (LogEnabled) {
			Debug.Log (string.Format ("[{0}].{1}: result.Text = {2}", this.GetType ().Name, System.Reflection.MethodBase.GetCurrentMethod ().Name, result.RawResult));
		}
	}

	/// <summary>
	/// Drops every flagged request from the in-memory list; saving is left to the caller.
	/// </summary>
	private void RemoveIsWaitForDeleteRequest()
	{
		if (LogEnabled) {
			Debug.Log (string.Format ("[{0}].{1}: called", this.GetType ().Name, System.Reflection.MethodBase.GetCurrentMethod ().Name));
		}
		//check db empty
		if (m_db.appRequests == null) {
			return;
		}
		// Walks backwards so that RemoveAt does not shift the entries still to be checked.
		for (int i = m_db.appRequests.Count-1; i >= 0; i--) {
			if (m_db.appRequests [i].isWaitForDelete) {
				m_db.appRequests.RemoveAt (i);
			}
		}
	}

    #endregion


    #region Share
    /// <summary>
    /// An empty friend id shares a link through FB.ShareLink; otherwise FB.FeedShare posts it to
    /// that id. shareUrl must be an absolute URI, since System.Uri throws on the empty default. An
    /// empty photoUrl sends no picture.
    /// </summary>
    public void Share(string toFrendId = "",string title = "", string description = "", string shareUrl = "", string photoUrl = "",OnSuccessDelegate callback = null)
    {
        if (!OGKey.EnableAllTech || !OGKey.EnableOGFacebook)
        {
            return;
        }
        if (LogEnabled) {
			Debug.Log (string.Format ("[{0}].{1}: called", this.GetType ().Name, System.Reflection.MethodBase.GetCurrentMethod ().Name));
		}

		onShareCompleteDelegate = callback;
		if (string.IsNullOrEmpty(toFrendId)) {
			FB.ShareLink (
				new System.Uri (shareUrl),
				title,
				description,
				string.IsNullOrEmpty (photoUrl) ? null : new System.Uri (photoUrl), 
				OnShareComplete);
		} else {
			FB.FeedShare (
				toId: toFrendId,
				link: new System.Uri (shareUrl),
				linkName: "",
				linkCaption: title,
				linkDescription: description,
				picture: string.IsNullOrEmpty(photoUrl) ? null : new System.Uri(photoUrl),
				mediaSource: "",
				callback: OnShareComplete
			);
		}
    }

	/// <summary>
	/// Success unless the body reports "cancelled" as true; errors call back false.
	/// </summary>
	private void OnShareComplete(IResult result){
		bool isSuccess = false;
		if (LogEnabled) {
			Debug.Log (string.Format ("[{0}].{1}: called", this.GetType ().Name, System.Reflection.MethodBase.GetCurrentMethod ().Name));
		}
		if (IsFBResultGetError (result, string.Format ("[{0}].{1}", this.GetType ().Name, System.Reflection.MethodBase.GetCurrentMethod ().Name)))
		{
			if (onShareCompleteDelegate != null) {
				onShareCompleteDelegate (isSuccess);
			}
			return;
		}

		if (LogEnabled) {
			Debug.Log (string.Format ("[{0}].{1}: result.Text = {2}", this.GetType ().Name, System.Reflection.MethodBase.GetCurrentMethod ().Name, result.RawResult));
		}
		JSONNode jsonFBRequest = JSONNode.Parse(result.RawResult);
		if (!jsonFBRequest ["cancelled"].AsBool) {
			isSuccess = true;

		}

		if (onShareCompleteDelegate != null) {
			onShareCompleteDelegate (isSuccess);
		}
	}
	#endregion


    #region ErrorHandling

    /// <summary>
    /// Reports an error, and logs it under methodName, in three cases: a non-empty result.Error, a
    /// raw body with an "error" member, or an empty body. A body is therefore parsed only when
    /// result.Error is empty, and an empty response never counts as success.
    /// </summary>
    public bool IsFBResultGetError(IResult result, string methodName)
    {
        bool isError = false;

        if (!string.IsNullOrEmpty(result.Error))
        {
            Debug.LogError(string.Format("{0}: result.Error = {1}\n", methodName, result.Error));
            isError = true;
        }
        else if (!string.IsNullOrEmpty(result.RawResult))
        {
            JSONNode jsonFBRequest = JSONNode.Parse(result.RawResult);
            if (jsonFBRequest["error"] != null)
            {
                Debug.LogError(string.Format("{0}: result.Text = {1}", methodName, result.RawResult));
                isError = true;
            }
        }
        else
        {
            Debug.LogError(string.Format("{0}: empty reponse", methodName));
			isError = true;
        }

        return isError;
    }
    #endregion

	#region Backdoor
	//test login in backdoor
	private void _BackboorCallback(bool isSuccess)
	{
		Debug.Log ("isSuccess = " + isSuccess);
	}
    /// <summary>
    /// Adds debug buttons to the TechMgr.Backdoor menu; each calls a public method of this class
    /// with a callback that logs the result.
    /// </summary>
    public override void _RegisterBackdoor()
    {
        if (!OGKey.EnableAllTech || !OGKey.EnableOGFacebook)
        {
            return;
        }
        TechMgr.Backdoor.AddTitle("[ OGFacebook ]");
        TechMgr.Backdoor.AddButton("Enable/Disable Logs", delegate ()
        {
            m_logEnabled = !m_logEnabled;
            TechMgr.Backdoor.SetStatus("Facebook Log Enabled = " + m_logEnabled);
        });
        TechMgr.Backdoor.AddButton("Read Login", delegate ()
        {
            this.ReadPermissionLogin(_BackboorCallback);
        });
        TechMgr.Backdoor.AddButton("Publish Login", delegate ()
        {
            this.PublishPermissionLogin(_BackboorCallback);
        });
        TechMgr.Backdoor.AddSpacing();
        TechMgr.Backdoor.AddButton("Score Post", delegate () {
			// Opens a number pad filled with "1" and posts the entered text through int.Parse.
			TechMgr.NativeHelper.OpenKeyboard("1",delegate(string text)
				{
					this.ScorePostMe(int.Parse(text), _BackboorCallback);
				}
				, TouchScreenKeyboardType.NumberPad, true, false, false, false, string.Empty);
        });
        TechMgr.Backdoor.AddButton("Score Get", delegate () {
			this.ScoreGetMeAndFriends(_BackboorCallback);
        });
        TechMgr.Backdoor.AddButton("Score Delete", delegate () {
			this.ScoreDeleteMe(_BackboorCallback);
        });
        TechMgr.Backdoor.AddSpacing();
        TechMgr.Backdoor.AddButton("Invite All", delegate () {
			SendInviteRequest("sample message","sample title",100,FacebookFriendSeleter.All,_BackboorCallback);
        });
		TechMgr.Backdoor.AddButton("Invite App non user", delegate () {
			SendInviteRequest("sample message","sample title",100,FacebookFriendSeleter.AppNonUser,_BackboorCallback);
		});
		TechMgr.Backdoor.AddButton("Invite App user", delegate () {
			SendInviteRequest("sample message","sample title",100,FacebookFriendSeleter.AppUser,_BackboorCallback);
		});
		TechMgr.Backdoor.AddSpacing();
        TechMgr.Backdoor.AddButton("Share", delegate () {
            this.Share("","sample title","sample description","http://www.google.com","",_BackboorCallback);
        });
		TechMgr.Backdoor.AddButton("Share to friend[0]", delegate () {
			// Uses the first stored friend, so at least one friend must have been fetched.
			this.Share(Db.friends[0].id,"sample title","sample description","http://www.google.com","",_BackboorCallback);
		});
		TechMgr.Backdoor.AddSpacing();
		TechMgr.Backdoor.AddButton("Print Facebook Db", delegate ()
    	{
			TechMgr.Datastore._PrintModelFromCache<FacebookDb>();
		});
		TechMgr.Backdoor.AddButton("Logout", delegate () {
			this.Logout(_BackboorCallback);
        });
    }
	#endregion

    #region overwrite
    /// <summary>
    /// Copies the app id and namespace from OGKey and loads the model. SDK init and OnInitComplete
    /// run only when an app id is set.
    /// </summary>
    public override void Init()
    {
        if (!OGKey.EnableAllTech || !OGKey.EnableOGFacebook)
        {
            return;
        }
        m_facebookAppID = OGKey.FacebookAppID;
		m_appNamespace = OGKey.FacebookAppNamespace;
        LoadDb();

        //check App Id#####
        if (!string.IsNullOrEmpty(m_facebookAppID))
        {
			// Passes the app id, the current log setting as the logging flag, the "en_US" locale
			// and OnInitComplete as the init callback.
			FB.Init(m_facebookAppID, null, true, m_logEnabled , true, false, true, null, "en_US", null, OnInitComplete);
        }
    }
    #endregion

    #region helper functions
    /// <summary>
    /// Loads the model, stamps the current schema version, marks it as no longer new, makes sure
    /// both lists exist and saves at once.
    /// </summary>
    private void LoadDb()
    {
        m_db = TechMgr.Datastore.GetModel<FacebookDb>();
        m_db.dbSchemaVersion = LatestOGFacebookDbSchemaVersion;
        m_db.isVirginDb = false;
        if (m_db.friends == null)
        {
            m_db.friends = new List<FacebookUser>();
        }
        if (m_db.appRequests == null)
        {
            m_db.appRequests = new List<FacebookAppRequest>();
        }
        TechMgr.Datastore.SaveModelToDisk<FacebookDb>();
    }

    /// <summary>
    /// Keeps the model in step with the SDK session: with a live login it refreshes profile data
    /// when due, otherwise it clears the stored login state.
    /// </summary>
    private void OnInitComplete()
    {
        if (LogEnabled)
        {
            Debug.LogFormat("[OGFacebook].OnInitComplete: IsAppLoggedIn=[ {0} ], FB.IsLoggedIn=[ {1} ],AccessToken.CurrentAccessToken.TokenString=[ {2} ], AccessToken.CurrentAccessToken.ExpirationTime=[ {3} ]",
                this.IsAppLoggedIn,
                FB.IsLoggedIn,
                AccessToken.CurrentAccessToken != null ? "<hidden>" : string.Empty,
                AccessToken.CurrentAccessToken != null ? AccessToken.CurrentAccessToken.ExpirationTime.ToString() : string.Empty);
        }
        if (FB.IsLoggedIn)
        {
            this.UpdateMeIfNeeded();
        }
        else
        {
            DbReset();
        }
    }
    #endregion

    #region update
    /// <summary>
    /// Refetches profile and friends without checking the time gap.
    /// </summary>
    private void UpdateMeImmediately()
    {
        RequestMe();
    }

    /// <summary>
    /// Refetches once the configured gap has passed. For example, with a 24-hour gap and a last
    /// fetch at 10:00 one day, the next is due from 10:00 the next day. A DateTime.MinValue
    /// timestamp makes it due at once.
    /// </summary>
    private void UpdateMeIfNeeded()
    {
        if (System.DateTime.Now >= m_db.lastRequestMeDt.AddHours(TechMgr.Remote.Config.OGFacebookRequestMeGapInHours))
        {
            RequestMe();
        }
    }
    #endregion

    #region loging
    /// <summary>
    /// avoid client and server switch too frequently login API
    /// therefore client loging time can't get success in 1 sec
    /// </summary>

    private bool isLoging()
    {
        // No login pending: the caller may go on.
        if (loginFlag == false)
        {
            return false;
        }
        //if time Difference > 1sec,reset and continue,otherwise return
        if ((TechMgr.Stats.AccumAppTimeInSeconds - lastLoginTime) > 1)
        {
            // Pending for more than one second: the login is taken as lost, so the model is reset,
            // the SDK is initialised again with no callback and the flag is cleared. True is still
            // returned, so this call is dropped and the next one proceeds. For example, a login
            // started at 100 is cleared by a call at 102, while a call at 101 (a difference of 1)
            // is simply blocked.
            DbReset();
            FB.Init(m_facebookAppID, null, true, m_logEnabled, true, false, true, null, "en_US", null, null);
            loginFlag = false;
            return true;
        }
        else
        {
            return true;
        }
    }
    #endregion 

    #region private properties and fields
    /// <summary>
    /// Sprites made by GetSpriteOfUserPicture, keyed by Facebook id; nothing in this class clears
    /// it.
    /// </summary>
    private Dictionary<string, Sprite> m_userPictureCache = new Dictionary<string, Sprite>();
    /// <summary>
    /// Folder under Application.persistentDataPath that holds the downloaded &lt;id&gt;.jpg
    /// pictures.
    /// </summary>
    private string FacebookFolderPath
    {
        get {
            return Application.persistentDataPath + "/Facebook";
        }
    }

    /// <summary>
    /// Callbacks of the latest caller of each action; a new call to the same action replaces the
    /// stored one before the earlier result arrives.
    /// </summary>
    private OnSuccessDelegate onReadPermissionLoginCompleteDelegate { get; set; }
    private OnSuccessDelegate onPublishPermissionLoginCompleteDelegate { get; set; }
    private OnSuccessDelegate onLogoutCompleteDelegate { get; set; }

	private OnSuccessDelegate onScorePostMeCompleteDelegate { get; set; }
	private OnSuccessDelegate onScoreGetMeAndFriendsCompleteDelegate { get; set; }
	private OnSuccessDelegate onScoreDeleteMeCompleteDelegate { get; set; }

	private OnSuccessDelegate onSendInviteRequestCompleteDelegate { get; set; }
	private OnSuccessDelegate OnSendAndShareCustomStoryCompleteDelegate { get; set; }

	private OnSuccessDelegate onRefreshGiftRequestsCompleteDelegate { get; set; }

	private OnReceiveGiftCompleteDelegate onReceiveGiftCompleteDelegate { get; set; }

    private OnSuccessDelegate onSendGiftRequestCompleteDelegate { get; set; }

	private OnSuccessDelegate onSendAskforRequestCompleteDelegate { get; set; }
    private OnSuccessDelegate onReplyAskforRequestCompleteDelegate { get; set; }
	private OnSuccessDelegate onShareCompleteDelegate { get; set; }


    /// <summary>
    /// Listener told when a picture has been saved; DownloadUserPicturesIfNeeded calls it only when
    /// it is set.
    /// </summary>
    private OnUserPictureUpdate onUserPictureUpdate { get; set; }
    #endregion
}
