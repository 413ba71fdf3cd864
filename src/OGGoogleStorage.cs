/*
 * Uploads a local file to a Google Cloud Storage bucket and returns the object's media link
 * through a callback. PostFileToServer checks the feature flags, the arguments and whether an
 * upload is already running, then starts the PostFile coroutine. PostFile gets an OAuth2 access
 * token from AskGoogleCloudToken when none is cached or it has run out, sends the file bytes to
 * the upload endpoint and pulls mediaLink out of the response text. The token and its expiry are
 * shared between the two coroutines, and isPosting, shared between the entry point and PostFile,
 * lets only one upload run at a time. Objects go under an "Sku_ProjectVersionCode" prefix, the
 * same one DownloadFileUrl builds.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;
using System.Collections.Generic;
using System.Security.Cryptography;
using SimpleJSON;

/// <summary>
/// OGGoogleStorage
/// </summary>
public class OGGoogleStorage : BasePlugin, IOGGoogleStorage
{
    /// <summary>
    /// Cached bearer token. It is null until the first successful token request, and Init resets
    /// it.
    /// </summary>
    private string accessToken;
    /// <summary>
    /// Measured on Time.time's clock (seconds since the game started), not in Unix time, so
    /// IsTokenExpire can compare the two directly.
    /// </summary>
    private float expireTime;

    /// <summary>
    /// Rebuilt from empty on each successful upload and passed to the callback.
    /// </summary>
    private string PostFileUrl = string.Empty;
    private readonly string serverAccount = "storage-uploader@service-account.example";
    /// <summary>
    /// Set at the start of PostFile and cleared before PostFile ends, including on a file read
    /// error. While it is set, new uploads are refused.
    /// </summary>
    private bool isPosting;

    public OGGoogleStorage()
    {

    }

    public override void Init()
    {
        accessToken = null;
        expireTime = 0;
    }

    #region interface implementation =============================================

    /// <summary>
    /// Only a successful upload supplies url. Failures leave it at its empty default.
    /// </summary>
    public delegate void OnSuccessDelegate(bool isSuccess, string url = "");


    public void PostFileToServer(string filePath, string contentType, string URLEncodedFilePath, string bucketName, bool isPublic, OnSuccessDelegate onSuccessDelegate)
    {
        if (!OGKey.EnableAllTech || !OGKey.EnableOGGoogleStorage)
        {
            if (m_logEnabled)
            {
                Debug.Log("[OGGoogleStorage] EnableAllTech or EnableOGGoogleStorage false");
            }
            if (onSuccessDelegate != null)
                onSuccessDelegate(false);
            return;
        }

        if (LogEnabled)
        {
            Debug.Log("[OGGoogleStorage].PostFileToServer: called");
        }

        // All four strings must be non-empty. isPublic and the callback may take any value, and a
        // null callback is skipped everywhere.
        if (string.IsNullOrEmpty(filePath) || string.IsNullOrEmpty(contentType) || string.IsNullOrEmpty(URLEncodedFilePath) || string.IsNullOrEmpty(bucketName))
        {
            Debug.LogError("[OGGoogleStorage].PostFile: post failed, paramaters is null or empty");
            if (onSuccessDelegate != null)
                onSuccessDelegate(false);
            return;
        }

        if (isPosting)
        {
            Debug.LogError("[OGGoogleStorage].PostFile: post failed, another file is posting.");
            if (onSuccessDelegate != null)
                onSuccessDelegate(false);
            return;
        }

        // StartCoroutine runs PostFile up to its first yield at once, so isPosting is already true
        // when this method returns and a second call in the same frame is refused.
        StartCoroutine(PostFile(filePath, contentType, URLEncodedFilePath, bucketName, isPublic, onSuccessDelegate));
    }

    #endregion =====================================================================

    #region private methods =======================================================

    private bool IsTokenExpire()
    {
        // A missing token and a passed expiry are treated the same, and both trigger a new token
        // request.
        return accessToken == null || Time.time >= expireTime;
    }

    private int GetUnixTime(DateTime dateTime)
    {
        // Whole seconds since the Unix epoch, cut to an int. For example, 1970-01-01 00:01:40 UTC
        // gives 100. Callers pass UtcNow-based values, so no time-zone shift applies.
        return (int)dateTime.Subtract(new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
    }

    private static string ToBase64Url(byte[] bytes)
    {
        // base64url, as JWT segments need: "-" and "_" for "+" and "/", without "=" padding.
        return Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');
    }

    private IEnumerator AskGoogleCloudToken()
    {
        if (LogEnabled)
        {
            Debug.Log("[OGGoogleStorage].AskGoogleCloudToken: called");
        }

        // The claim's "iat" is set 10 minutes in the past and "exp" 40 minutes ahead, a 50-minute
        // span around the current time.
        int fromTime = GetUnixTime((DateTime.UtcNow.AddMinutes(-10)));
        int toTime = GetUnixTime(DateTime.UtcNow.AddMinutes(40));

        string JWTHeaderBase64 = ToBase64Url(System.Text.Encoding.UTF8.GetBytes("{\"alg\":\"RS256\",\"typ\":\"JWT\"}"));
        // The service-account JWT claim set: issuer, read-write Cloud Storage scope, and the
        // OAuth2 token endpoint as audience.
        string JWTClaimBase64 = ToBase64Url(System.Text.Encoding.UTF8.GetBytes(
            "{\"iss\":\"" + serverAccount + "\",\"scope\":\"https://www.googleapis.com/auth/devstorage.read_write\",\"aud\":\"https://accounts.google.com/o/oauth2/token\"" + ",\"exp\":" + toTime + ",\"iat\":" + fromTime + "}"));

        using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
        {
            // The signing input is the two base64url segments joined by a dot, as RS256 requires.
            byte[] originalData = System.Text.Encoding.UTF8.GetBytes(JWTHeaderBase64 + "." + JWTClaimBase64);
            rsa.FromXmlString("<RSAKeyValue>YOUR_SERVICE_ACCOUNT_RSA_PRIVATE_KEY</RSAKeyValue>");
            // SignData with "SHA256" gives an RSA PKCS#1 v1.5 signature over SHA-256, which is
            // what RS256 means.
            string JWTSignatureBase64 = ToBase64Url(rsa.SignData(originalData, "SHA256"));

            WWWForm wwwform = new WWWForm();
            // JWT-bearer grant: the signed assertion is swapped for an access token in a form
            // POST.
            wwwform.AddField("grant_type", "urn:ietf:params:oauth:grant-type:jwt-bearer");
            wwwform.AddField("assertion", JWTHeaderBase64 + "." + JWTClaimBase64 + "." + JWTSignatureBase64);

            WWW www = new WWW("https://accounts.google.com/o/oauth2/token", wwwform);

            yield return www;

            if (string.IsNullOrEmpty(www.error))
            {
                JSONNode json = JSON.Parse(www.text);
                accessToken = (string)json["access_token"];
                // Converts the relative lifetime to the Time.time clock. For example, at Time.time
                // 120 with expires_in 3600 the token runs out at 3720.
                expireTime = Time.time + json["expires_in"].AsInt;
                if (LogEnabled)
                {
                    Debug.Log("[OGGoogleStorage].AskGoogleCloudToken: accessToken received, expireTime = " + expireTime);
                }
            }
            else
            {
                // On failure the cached token is left as it was, and PostFile's second expiry
                // check decides whether to upload.
                if (LogEnabled)
                {
                    Debug.Log("[OGGoogleStorage].AskGoogleCloudToken: error = " + www.error + ", text = " + www.text);
                }
            }
        }
    }

    public string DownloadFileUrl(string bucketName, string serverFilePath)
    {
        // Public download address, built with the same "Sku_ProjectVersionCode/" prefix that
        // UploadFileUrl uses as the object name.
        return "https://storage.googleapis.com/" + bucketName + "/" + OGKey.Sku + "_" + OGKey.ProjectVersionCode + "/" + serverFilePath;
    }

    private string UploadFileUrl(string bucketName, string serverFilePath, bool isPublic = true)
    {
        string s = isPublic ? "predefinedAcl=publicRead" : string.Empty;
        // The object name is a query parameter, so the prefix separator is written as %2F.
        // serverFilePath is appended as given. For example, Sku "abc", version 12 and path "a.png"
        // give "name=abc_12%2Fa.png".
        return "https://www.googleapis.com/upload/storage/v1/b/" + bucketName + "/o/?uploadType=multipart&" + s + "&name=" + OGKey.Sku + "_" + OGKey.ProjectVersionCode + "%2F" + serverFilePath;
    }

    private IEnumerator PostFile(string filePath, string contentType, string serverFilePath, string bucketName, bool isPublic, OnSuccessDelegate onSuccessDelegate)
    {
        isPosting = true;
        if (LogEnabled)
        {
            Debug.Log("[OGGoogleStorage].PostFile: called");
        }
        if (IsTokenExpire())
        {
            // Waits for the nested token coroutine to finish before checking the token again.
            yield return StartCoroutine("AskGoogleCloudToken");
        }
        // Checked a second time because the token request may have failed, and without a token the
        // upload fails through the callback.
        if (IsTokenExpire() == false)
        {
            Dictionary<string, string> headers = new Dictionary<string, string>();
            headers.Add("Host", "www.googleapis.com");
            headers.Add("Content-Type", contentType);
            // The Content-Type header is the caller's value as passed.
            headers.Add("Authorization", "Bearer " + accessToken);

            // The whole file is read into memory before sending; a read error fails through the
            // callback and lets later uploads start.
            byte[] fileBytes;
            try
            {
                fileBytes = File.ReadAllBytes(filePath);
            }
            catch (Exception e)
            {
                Debug.LogError("[OGGoogleStorage].PostFile: post failed, " + e.Message);
                isPosting = false;
                if (onSuccessDelegate != null)
                    onSuccessDelegate(false);
                yield break;
            }
            // With a byte body, WWW sends a POST.
            WWW www = new WWW(UploadFileUrl(bucketName, serverFilePath, isPublic), fileBytes, headers);

            yield return www;

            if (string.IsNullOrEmpty(www.error))
            {
                if (LogEnabled)
                {
                    Debug.Log("[OGGoogleStorage].PostFile: text = " + www.text);
                }
                // The URL is only pulled out when someone will receive it.
                if (onSuccessDelegate != null)
                {
                    PostFileUrl = string.Empty;
                    int i = www.text.IndexOf("\"mediaLink\": \"") + "\"mediaLink\": \"".Length;
                    for (; i < www.text.Length; i++)
                    {
                        if (www.text.ToCharArray()[i] == '\"')
                            break;
                        PostFileUrl += www.text.ToCharArray()[i];
                    }
                    onSuccessDelegate(true, PostFileUrl);
                }
            }
            else
            {
                if (LogEnabled)
                {
                    Debug.Log("[OGGoogleStorage].PostFile: error = " + www.error + ", text = " + www.text);
                }
                if (onSuccessDelegate != null)
                    onSuccessDelegate(false);
            }
        }
        else
        {
            // No usable token after the request, so the upload is reported as failed without
            // sending anything.
            if (onSuccessDelegate != null)
                onSuccessDelegate(false);
        }
        // Cleared only after the callbacks have run, so a new upload started from inside a
        // callback is refused.
        isPosting = false;

        yield return new WaitForEndOfFrame();
    }

    #endregion =====================================================================

    #region Backdoor

    public override void _RegisterBackdoor()
    {
        if (!OGKey.EnableAllTech || !OGKey.EnableOGGoogleStorage)
        {
            return;
        }

        TechMgr.Backdoor.AddTitle("[ OGGoogleStorage ]");
        TechMgr.Backdoor.AddButton("Enable/Disable Logs", delegate ()
        {
            m_logEnabled = !m_logEnabled;
            TechMgr.Backdoor.SetStatus("OGGoogleStorage Log Enabled = " + m_logEnabled);
        });
        // Requests a token directly. This refreshes the cached token and expiry without uploading
        // anything.
        TechMgr.Backdoor.AddButton("AskGoogleCloudToken", delegate ()
        {
            StartCoroutine("AskGoogleCloudToken");
        });
    }

    #endregion Backdoor
}
