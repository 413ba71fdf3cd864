/*
 * Declares the game's Facebook contract. It covers login with read or publish permission, logout,
 * profile pictures as sprites, posting, fetching and deleting scores, custom stories, invite,
 * ask-for and gift requests, and sharing. Apart from the three permission flags, the Db model and
 * the picture lookup, every member reports back through a delegate nested in OGFacebook rather
 * than a return value.
 */
using Facebook.Unity;



using UnityEngine;
using LitJson;

public interface IOGFacebook
{
	bool IsAppLoggedIn {get;}
	bool IsGetReadPermission {get;}
	bool IsGetPublishPermission {get;}

	FacebookDb Db {get;}
	void ReadPermissionLogin(OGFacebook.OnSuccessDelegate callback);
	void PublishPermissionLogin(OGFacebook.OnSuccessDelegate callback);
	void Logout(OGFacebook.OnSuccessDelegate callback);
	Sprite GetSpriteOfUserPicture(string facebookId);

	void ScorePostMe(int score, OGFacebook.OnSuccessDelegate callback);
	void ScoreGetMeAndFriends(OGFacebook.OnSuccessDelegate callback);
	void ScoreDeleteMe(OGFacebook.OnSuccessDelegate callback);

	void SendAndShareCustomStory(string actionType, string objectType, string objectID, bool explicitlyShared, OGFacebook.OnSuccessDelegate callback);

	/// <summary>
	/// maxRecipients defaults to null, filter to All and callback to null, so a caller may give
	/// only message and title.
	/// </summary>
	void SendInviteRequest(string message, string title, int? maxRecipients = null, OGFacebook.FacebookFriendSeleter filter=OGFacebook.FacebookFriendSeleter.All, OGFacebook.OnSuccessDelegate callback = null);
	void RefreshGiftRequests(OGFacebook.OnSuccessDelegate callback);

	void SendAskforRequest(string message, string title, string objectId, string[] toUserId, OGFacebook.OnSuccessDelegate callback);
	/// <summary>
	/// This overload takes no recipient IDs, only an optional count limit and a
	/// FacebookFriendSeleter filter. The overload above sends to the given user IDs.
	/// </summary>
	void SendAskforRequest(string message, string title, string objectId, int? maxRecipients = null, OGFacebook.FacebookFriendSeleter filter=OGFacebook.FacebookFriendSeleter.All, OGFacebook.OnSuccessDelegate callback = null);
	void ReplyAskforRequest(string message, string title, string objectId, string[] requestId, OGFacebook.OnSuccessDelegate callback);
	void ReplyAllAskforRequest(string message, string title, string objectId, OGFacebook.OnSuccessDelegate callback);

	void SendGiftRequest(string message, string title, string objectId, string[] toUserId, OGFacebook.OnSuccessDelegate callback);
	void SendGiftRequest(string message, string title, string objectId, int? maxRecipients = null, OGFacebook.FacebookFriendSeleter filter=OGFacebook.FacebookFriendSeleter.All, OGFacebook.OnSuccessDelegate callback = null);
	/// <summary>
	/// Receiving gifts reports through OnReceiveGiftCompleteDelegate, not the OnSuccessDelegate the
	/// other calls use.
	/// </summary>
	void ReceiveGiftRequest(string[] requestId, OGFacebook.OnReceiveGiftCompleteDelegate callback);
	void ReceiveAllGiftRequest(OGFacebook.OnReceiveGiftCompleteDelegate callback);

	/// <summary>
	/// Every string defaults to empty, so Share can be called with no arguments.
	/// </summary>
	void Share (string toFrendId="", string title="", string description="", string shareUrl="",string photoUrl="", OGFacebook.OnSuccessDelegate callback = null);
}
