/*
 * Contract for posting a local file to a named storage bucket, optionally public.
 */
using UnityEngine;

public interface IOGGoogleStorage
{
	void Init();
	void PostFileToServer(string filePath, string contentType, string URLEncodedFilePath,string bucketName, bool isPublic, OGGoogleStorage.OnSuccessDelegate onSuccessDelegate);
}
