/*
 * Adds to OGFacebook a share of a custom image: the post points at a Google Storage URL for the
 * image, and the local file is uploaded there only once the share returns without error or cancel.
 * The two static fields act as a busy marker shared by both halves, so one share runs at a time;
 * the error, cancel and upload-done paths each clear them.
 */
using UnityEngine;

using Facebook.Unity;
using SimpleJSON;
using System;

public static class TechExtension
{

	#region Facebook

	private static string serverImageFileName = string.Empty;
	private static string localImageFilePath = string.Empty;
	#region Custom Image

	/// <summary>
	/// If toFrendId is "", use share; otherwise use feedshare.
	/// </summary>
	public static void ShareCustomImage(this OGFacebook ogfb, string toFrendId = "", string title = "",
		string description = "", string shareUrl = "", string filePath = "")
	{
		if(!OGKey.EnableAllTech||!OGKey.EnableOGFacebook||!OGKey.EnableOGGoogleStorage)
		{
			return;
		}

		// Either field being set means a share or its upload is still pending, so this call is
		// dropped.
		if(!string.IsNullOrEmpty (serverImageFileName) || !string.IsNullOrEmpty (localImageFilePath))
		{
			if(TechMgr.Facebook.LogEnabled)
				Debug.Log ("[TechExtension-FB].ShareCustomImage: failed, last share not complete yet.");
			
			return;
		}

		// The link is read before the busy flags are set: an empty link shares none, and one that
		// is not absolute throws here and leaves later shares free.
		System.Uri link = string.IsNullOrEmpty(shareUrl) ? null : new System.Uri(shareUrl);

		localImageFilePath = filePath;

		// The path is unique per user per second, in 24-hour time.
		serverImageFileName = TechMgr.Stats.db.userGuid + "/" + DateTime.UtcNow.ToString("yyyy_MM_dd_HH_mm_ss") + ".png";
		// The URL is built before the file exists on the server; the upload in the callback puts
		// it there under the same name.
		string imgUri = TechMgr.GoogleStorage.DownloadFileUrl("ogfacebook", serverImageFileName);
		if(string.IsNullOrEmpty(toFrendId))
		{
			FB.ShareLink
			(link,
				title,
				description,
				string.IsNullOrEmpty(imgUri) ? null : new System.Uri(imgUri),
				ShareCustomImage);
		}
		else
		{
			FB.FeedShare
			(toId: toFrendId,
				link: link,
				linkName: string.Empty,
				linkCaption: title,
				linkDescription: description,
				picture: string.IsNullOrEmpty(imgUri) ? null : new System.Uri(imgUri),
				mediaSource: string.Empty,
				callback: ShareCustomImage
			);
		}
	}

	static void ShareCustomImage(IResult result)
	{
		if(TechMgr.Facebook.IsFBResultGetError(result,"[TechExtension-FB].ShareCustomImage"))
		{
			serverImageFileName = String.Empty;
			localImageFilePath = String.Empty;
			return;
		}

		if(TechMgr.Facebook.LogEnabled)
			Debug.Log(string.Format("[TechExtension-FB].ShareCustomImage: result.Text = {0}", result.RawResult));

		var parsedJsonString = JSONNode.Parse(result.RawResult);
		if(!parsedJsonString["cancelled"].AsBool)
		{
			TechMgr.GoogleStorage.PostFileToServer(
				localImageFilePath,
				"image/png",
				serverImageFileName.Replace("/", "%2F"),
				"ogfacebook",
				true,
				(isSuccess, Url) =>
				{
					// Cleared whether or not the upload succeeded, which frees the next share.
					serverImageFileName = String.Empty;
					localImageFilePath = String.Empty;
				});
		}
		else
		{
			serverImageFileName = String.Empty;
			localImageFilePath = String.Empty;
		}
	}
	#endregion	// Custom Image

	#endregion	// Facebook
}
