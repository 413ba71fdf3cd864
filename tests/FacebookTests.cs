/*
 * Drives the Facebook plugin end to end, through backdoor buttons and direct TechMgr.Facebook
 * calls, and checks both the saved FacebookDb file and what reached the seeded graph. The
 * constructor seeds one player and two friends before every test, one who plays and one who does
 * not. Most tests then open the backdoor and call ReadLogin first, because scores, shares, invites
 * and requests all need a logged-in player with friends loaded. Calls that take a callback report
 * through OnResult into m_result, and Result waits for that value and consumes it, so consecutive
 * calls each read their own answer.
 */
using System.IO;
using System.Linq;
using Device;
using Facebook.Unity;
using UnityEngine;
using Xunit;

/// <summary>
/// Facebook from the start, through the backdoor's OGFacebook section and TechMgr.Facebook, against
/// the stand-in's graph: the player, a friend who plays and one who does not.
/// </summary>
public class FacebookTests : WorldTest
{
	/// <summary>
	/// Null while no answer is pending. Result sets it back to null after reading, so an earlier
	/// answer never counts for the next call.
	/// </summary>
	bool? m_result;

	void OnResult(bool isSuccess)
	{
		m_result = isSuccess;
	}

	/// <summary>Seeds the graph: the player, a friend who plays and one who does not.</summary>
	public FacebookTests()
	{
		FBGraph.SeedPlayer("10", "Ann Lee");
		FBGraph.SeedFriend("11", "Bob Ray");
		FBGraph.SeedFriend("12", "Cy Dee", false);
	}

	/// <summary>Taps "Read Login" and waits for the profile request and the picture downloads.</summary>
	void ReadLogin()
	{
		Tap("Read Login");
		// Waits up to 3 seconds until at least one friend is loaded and every friend's picture is
		// Available. The Count check matters because All is true on an empty list and would pass
		// before the profile request returns.
		Assert.True(Engine.RunUntil(() => TechMgr.Facebook.Db.friends.Count > 0
			&& TechMgr.Facebook.Db.friends.All(f => f.pictureStatus == PictureStatus.Available), 3f));
	}

	/// <summary>Waits for the next callback's answer.</summary>
	bool? Result()
	{
		// The wait's outcome is ignored: on timeout Result returns null, which fails both
		// Assert.True and Assert.False.
		Engine.RunUntil(() => m_result != null, 2f);
		bool? result = m_result;
		m_result = null;
		return result;
	}

	[Fact]
	public void ReadLoginSavesPlayerAndFriendsWithTheirPictures()
	{
		OpenBackdoor();
		ReadLogin();

		FacebookDb saved = LitJson.JsonMapper.ToObject<FacebookDb>(File.ReadAllText(Path.Combine(Application.persistentDataPath, "FacebookDb.json")));
		Assert.True(saved.isAppLoggedIn && saved.isGetReadPermission);
		Assert.Equal(PictureStatus.New, saved.me.pictureStatus); // saved before its download starts
		Assert.Equal("Ann", saved.me.firstName);
		Assert.Equal("11", saved.friends.Single().id);
		// Friend pictures are cached under persistentDataPath/Facebook as the friend id plus .jpg.
		// The friend who does not play is absent from friends, which is why Single finds only id
		// 11.
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "Facebook", "11.jpg")));
		Assert.Equal(200, TechMgr.Facebook.GetSpriteOfUserPicture("11").texture.width);
	}

	[Fact]
	public void PublishLoginLetsMyScoreBePostedReadAndDeleted()
	{
		OpenBackdoor();
		ReadLogin();
		FBGraph.SeedScore("11", 300);
		TechMgr.Facebook.ScorePostMe(500, OnResult);
		// Before the publish login the score post answers false, so posting a score needs publish
		// permission.
		Assert.False(Result());

		Tap("Publish Login");
		Assert.True(Engine.RunUntil(() => TechMgr.Facebook.IsGetPublishPermission, 1f));
		// The Score Post button reads its score from the keyboard, so the text is queued before
		// the tap.
		NativeDevice.QueueKeyboardText("500");
		Tap("Score Post");
		Assert.True(Engine.RunUntil(() => FBGraph.Scores.ContainsKey("10"), 1f));
		Assert.Equal(500, FBGraph.Scores["10"]);
		TechMgr.Facebook.ScoreGetMeAndFriends(OnResult);
		Assert.True(Result());
		Assert.Equal(500, TechMgr.Facebook.Db.me.score);
		Assert.Equal(300, TechMgr.Facebook.Db.friends.Single().score);
		Tap("Score Delete");
		Assert.True(Engine.RunUntil(() => !FBGraph.Scores.ContainsKey("10"), 1f));
	}

	[Fact]
	public void ShareLinkPostsToMyFeedOrAFriends()
	{
		OpenBackdoor();
		ReadLogin();

		Tap("Share");
		Tap("Share to friend[0]");
		Assert.True(Engine.RunUntil(() => FBGraph.Posts.Count == 2, 1f));
		// Posts arrive in tap order: the plain share goes to the player's own feed (10), then the
		// friend share goes to friends[0], the playing friend 11.
		Assert.Equal(new[] { "10", "11" }, FBGraph.Posts.Select(p => p.ToId));
		Assert.Equal("http://www.google.com/", FBGraph.Posts[0].Link);
	}

	[Fact]
	public void InviteGoesToFriendsWhoDoNotPlay()
	{
		OpenBackdoor();
		ReadLogin();

		// Only friend 12 does not play, so the invite is one request to that single id, with data
		// "invite".
		Tap("Invite App non user");
		Assert.True(Engine.RunUntil(() => FBGraph.SentRequests.Count == 1, 1f));
		Assert.Equal(new[] { "12" }, FBGraph.SentRequests[0].To);
		Assert.Equal("invite", FBGraph.SentRequests[0].Data);
	}

	[Fact]
	public void GiftIsSentAndAskedFor()
	{
		OpenBackdoor();
		ReadLogin();

		TechMgr.Facebook.SendGiftRequest("Take a life", "Gift", "life", new[] { "11" }, OnResult);
		Assert.True(Result());
		// The ask uses the AppUser friend selector, and 11 is the only friend who plays, so both
		// requests go to that id alone.
		TechMgr.Facebook.SendAskforRequest("Send me a life", "Gift", "life", 5, OGFacebook.FacebookFriendSeleter.AppUser, OnResult);
		Assert.True(Result());
		Assert.Equal(new[] { "send", "askfor" }, FBGraph.SentRequests.Select(r => r.ActionType));
		Assert.All(FBGraph.SentRequests, r => Assert.Equal(new[] { "11" }, r.To));
	}

	[Fact]
	public void AppRequestsAreRefreshedReceivedAndRepliedTo()
	{
		OpenBackdoor();
		ReadLogin();
		FBGraph.SeedAppRequest("11", "send", "gift", "life", "Life");
		FBGraph.SeedAppRequest("11", "askfor", "gift", "life", "Life {1}");
		// An invite with no action type; RefreshGiftRequests leaves it out of Db.appRequests, as
		// the titles assertion shows.
		FBGraph.SeedAppRequest("11", null, "invite");

		TechMgr.Facebook.RefreshGiftRequests(OnResult);
		Assert.True(Result());
		Assert.Equal(new[] { "Life", "Life {1}" }, TechMgr.Facebook.Db.appRequests.Select(r => r.objectTitle));
		System.Collections.Generic.List<string> received = null;
		// Receiving collects the objects of send requests only, so the list holds one "life" and
		// nothing from the askfor.
		TechMgr.Facebook.ReceiveAllGiftRequest(objects => received = objects);
		Assert.Equal(new[] { "life" }, received);
		TechMgr.Facebook.ReplyAllAskforRequest("Take a life", "Gift", "life", OnResult);
		Assert.True(Result());
		// Replying to the single askfor sends exactly one send request back.
		Assert.Equal("send", FBGraph.SentRequests.Single().ActionType);
		// The received gift, the answered ask and the invite are all deleted from the service.
		Assert.True(Engine.RunUntil(() => FBGraph.AppRequests.Count == 0, 1f));
	}

	[Fact]
	public void LogoutClearsTheSavedFacebookData()
	{
		OpenBackdoor();
		ReadLogin();

		Tap("Logout");
		Assert.False(FB.IsLoggedIn);
		FacebookDb saved = LitJson.JsonMapper.ToObject<FacebookDb>(File.ReadAllText(Path.Combine(Application.persistentDataPath, "FacebookDb.json")));
		Assert.False(saved.isAppLoggedIn);
		Assert.Null(saved.me.id);
		Assert.Empty(saved.friends);
	}

	[Fact]
	public void SharedCustomImageIsUploadedAfterTheShare()
	{
		OpenBackdoor();
		ReadLogin();
		TechMgr.GoogleStorage.LogEnabled = true;

		// The image upload runs with the share, and the resulting post's picture is a storage URL
		// in the ogfacebook bucket.
		TechMgr.Facebook.ShareCustomImage("", "title", "description", "http://www.google.com", Path.Combine(Folder, "shot.png"));
		Assert.True(Engine.RunUntil(() => Logged("[OGGoogleStorage].PostFileToServer: called"), 1f));
		Assert.StartsWith("https://storage.googleapis.com/ogfacebook/", FBGraph.Posts.Single().Picture);

		// Once the upload has ended, a share with the default empty link goes out with no link.
		Engine.Run(0.5f);
		TechMgr.Facebook.ShareCustomImage(filePath: Path.Combine(Folder, "shot.png"));
		Assert.True(Engine.RunUntil(() => FBGraph.Posts.Count == 2, 1f));
		Assert.Null(FBGraph.Posts[1].Link);
	}

	[Fact]
	public void ServiceErrorReachesTheCallbacksAsFailure()
	{
		OpenBackdoor();
		// FailNext makes the next graph call fail, so the login reports false.
		FBGraph.FailNext();
		TechMgr.Facebook.ReadPermissionLogin(OnResult);
		Assert.False(Result());

		ReadLogin();
		FBGraph.SeedScore("10", 300);
		FBGraph.FailNext();
		TechMgr.Facebook.ScoreGetMeAndFriends(OnResult);
		Assert.False(Result());
		// The failed score fetch leaves the score at 0, even though 300 was seeded for the player.
		Assert.Equal(0, TechMgr.Facebook.Db.me.score);
	}
}
