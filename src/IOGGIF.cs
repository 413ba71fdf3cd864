/*
 * Contract for recording gameplay as GIFs. Members set frame size, frame rate and a time limit,
 * start and stop capture, save with a file name and three tags, and upload. StartFrameCapture,
 * EndFrameCapture and SaveComplete come from GifMaker through using static, and
 * OGGIFUploadEndDelegate reports whether an upload succeeded.
 */
using UnityEngine;
using static GifMaker;

public delegate void OGGIFUploadEndDelegate(bool isSuccess);

public interface IOGGIF {

	void SetRecordSettingValue(int width, int height,float fps);
	void SetTimeLimitInMinute(int timeInMinute);

	void StartRecord();
	void StartRecord(StartFrameCapture OnStartFrameCapture,EndFrameCapture OnEndFrameCapture);
	void StopRecord();
	void Save(SaveComplete OnSaveComplete,string FileName,string tag1,string tag2, string tag3);
	void UploadGIFsToServer();
	void UploadGIFsToServer(OGGIFUploadEndDelegate OGGIFUploadEndDelegate);

	void SaveAndUpload(SaveComplete OnSaveComplete,string FileName,string tag1,string tag2, string tag3);
	void SaveAndUpload(SaveComplete OnSaveComplete,OGGIFUploadEndDelegate OGGIFUploadEndDelegate,string FileName,string tag1,string tag2, string tag3);
}
