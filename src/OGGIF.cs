/*
 * Records the main camera into GIFs through an added GifMaker component, saves each recording
 * under a per-user, per-session cache folder, logs its metadata in AnalyticsAutoDB, and uploads
 * and deletes saved files over a local network. The expected order is StartRecord, then StopRecord
 * (or the time limit), then Save, then UploadGIFsToServer; the flags isRecording, isSaving,
 * isFileSaved and isPosting make calls out of that order return early. While recording, a canvas
 * shows a marker that follows the pointer. The recording, saving and uploading methods do nothing
 * unless OGKey.EnableAllTech and EnableOGGIF are both set, and _RegisterBackdoor adds debug
 * buttons that drive the same path.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class OGGIF : BasePlugin, IOGGIF
{
    /// <summary>
    /// Holds the start time while encoding, then is replaced by the save duration inside the
    /// completion callback.
    /// </summary>
    float saveTimeInSecond;
    /// <summary>
    /// Holds Time.time at start while recording; StopRecord turns it into the duration that Save
    /// writes to the data list.
    /// </summary>
    float recordingTimeInSecond;
    /// <summary>
    /// Same pattern per file: start time before the post, duration once the callback fires.
    /// </summary>
    float uploadTimeInSecond;

    int resolutionWidth = 256;
    int resolutionHeight = 256;
    int timeLimitInMinute = 1;

    string savePath;

    float _FPS;

    bool isRecording = false;
    /// <summary>
    /// Cleared by StopRecord and set after a save completes, so each recording can be saved at most
    /// once.
    /// </summary>
    bool isFileSaved = false;
    bool isSaving = false;
    bool isPosting = false;
    bool enableTouchRecord = true;

    /// <summary>
    /// One-based prefix for file names; with 4 stored entries, the next file begins "005".
    /// </summary>
    int fileCount;
    /// <summary>
    /// Size of the last saved file in MiB.
    /// </summary>
    float fileSize;

    #region class methods

    // Called from PluginMgr after all plugins are loaded and OGKeyReady
    public override void Init()
	{
		#region if not enable

		// Disable if not enable
		if (!OGKey.EnableAllTech || !OGKey.EnableOGGIF)
		{
			return;
		}

		#endregion


		// Create Gif Maker Component
		gameObject.AddComponent<GifMaker>();

        // Read file
        fileCount = TechMgr.Datastore.GetModel<AnalyticsAutoDB>().GIFDataList.Count + 1;

        // Save to Disk : Path
        savePath = Application.temporaryCachePath + "/GIFFiles/" + TechMgr.Stats.db.userGuid + "/Sessions" + TechMgr.Stats.db.numOfSessions.ToString("000") + "/";
        // savePath ends in a slash so file names are appended directly; session 7 gives a folder
        // named Sessions007.
        if (!Directory.Exists(savePath)) Directory.CreateDirectory(savePath);

        // Set default resolution
        SetRecordSettingValue(256, 256, 4);

        // Set Recording time
        SetTimeLimitInMinute(1);
    }

    /// <summary>
    /// The height argument is not used: height is derived from width and the screen aspect ratio.
    /// </summary>
    public void SetRecordSettingValue(int width, int height, float fps = 10)
    {
        // Disable if not enable
        if (!OGKey.EnableAllTech || !OGKey.EnableOGGIF)
        {
            return;
        }

        resolutionWidth = width;
        // For example, width 256 on a 1920x1080 screen gives 256 * 1080 / 1920 = 144.
        resolutionHeight = (int)(width * (1.0f / Screen.width * Screen.height));
        // Used as a frame delay of 1 / _FPS for both capture and encoding; the default of 4 from
        // Init gives 0.25 s.
        _FPS = fps;
    }

    public void SetTimeLimitInMinute(int timeInMinute)
    {
        // Disable if not enable
        if (!OGKey.EnableAllTech || !OGKey.EnableOGGIF)
        {
            return;
        }

        timeLimitInMinute = timeInMinute;
    }

    /// <summary>
    /// Starts a recording with empty capture callbacks.
    /// </summary>
    public void StartRecord()
    {
        StartRecord(
            // before taking screenshot, I didnt call pause event
            OnStartFrameCapture: () =>
            {
                
            },
            // after taking screenshot, I didnt call play event
            OnEndFrameCapture: () =>
            {
                
            });
    }

    public void StartRecord(GifMaker.StartFrameCapture OnStartFrameCapture, GifMaker.EndFrameCapture OnEndFrameCapture)
    {
        // Disable if not enable
        if (!OGKey.EnableAllTech || !OGKey.EnableOGGIF)
        {
            return;
        }

        // Return if is recording
        if (isRecording)
        {
            Debug.Log("It's Recording now. Please stop recording and save file optionaly to start another GIF Record");
            return;
        }


        // Captures the full screen through Camera.main and scales it to the configured resolution.
        GifMaker.GifRecordOptions recordOptions = new GifMaker.GifRecordOptions(Camera.main,
            1 / _FPS,
            new Rect(0, 0, Screen.width, Screen.height),
            resolutionWidth, resolutionHeight, OnStartFrameCapture, OnEndFrameCapture);

        // Starting by name lets the StopCoroutine on the line before cancel an earlier run, so
        // only one recording coroutine exists.
        StopCoroutine("StartRecordingCoroutine");
		StartCoroutine("StartRecordingCoroutine", recordOptions);
    }

    IEnumerator StartRecordingCoroutine(GifMaker.GifRecordOptions recordOptions)
    {
        // As long as the start record is called, I'll start the touch recording canvas
        Debug.Log("StartRecord");

        // All variables restoration
        isRecording = true;

        // Load Touch Canvas
        LoadCanvasPrefab();

        // Wait for the end of frame for instantiate transformation
        yield return new WaitForEndOfFrame();

        // Start Touch
        StartRcordingTouch();

        // Start Recording
        recordingTimeInSecond = Time.time;
        // The frame capture starts only after the canvas is loaded and the touch marker is
        // running.
        GifMaker.StartRecord(recordOptions);

        // Ends when StopRecord clears isRecording or when the limit passes; with the default of 1
        // minute, that is 60 s after start.
        while (isRecording && Time.time < recordingTimeInSecond + timeLimitInMinute * 60)
            yield return new WaitForEndOfFrame();

        // Reached on the time-limit path, where isRecording is still set.
        if (isRecording) StopRecord();
    }

    public void StopRecord()
    {
        // Disable if not enable
        if (!OGKey.EnableAllTech || !OGKey.EnableOGGIF)
        {
            return;
        }

        // Exit if is not recording
        if (!isRecording) 
            return;

        // Clearing this lets the new recording be saved even if the previous one already was.
        isFileSaved = false;
        isRecording = false;
        Debug.Log("StopRecord");

        // Stop the touch recording canvas
        StopRcordingTouch();

        // Stop Recording
        GifMaker.StopRecord();

        Debug.LogFormat("{0:F3} = {1:F3} - {2:F3}", Time.time - recordingTimeInSecond, Time.time, recordingTimeInSecond);
        // Turns the stored start time into the recorded duration that Save logs.
        recordingTimeInSecond = Time.time - recordingTimeInSecond;
    }

    /// <summary>
    /// Returns without calling OnSaveComplete while recording, while saving, or once this recording
    /// is saved. With fileCount 5, tags a, b, c and name X, it writes "005_a_b_c_X.gif".
    /// </summary>
    public void Save(GifMaker.SaveComplete OnSaveComplete, string FileName, string tag1, string tag2, string tag3)
    {
        // Disable if not enable
        if (!OGKey.EnableAllTech || !OGKey.EnableOGGIF)
        {
            return;
        }

        // Exit if recording or file saved or is save
        if (isRecording || isFileSaved || isSaving)
            return;

        // Start saving
        isSaving = true;

        // Save
        string outputPath = savePath + fileCount.ToString("000") + "_" + tag1 + "_" + tag2 + "_" + tag3 + "_" + FileName + ".gif";

        // Run the SaveComplete event if success
        GifMaker.SaveComplete GIFFrameCaptureSaveComplete = () =>
        {
            saveTimeInSecond = Time.time - saveTimeInSecond;

            // Get File Size
            FileInfo fi = new FileInfo(outputPath);
            // Bytes divided by 1048576 give MiB.
            fileSize = fi.Length / 1048576f; // MiB

            // Save to Disk : Analytics Auto Json
            TechMgr.Datastore.GetModel<AnalyticsAutoDB>().GIFDataList.Add(new AnalyticsAutoDB.GIFData { fileName = fileCount.ToString("000") + "_" + tag1 + "_" + tag2 + "_" + tag3 + "_" + FileName, RecordingTimeInSecond = (int)recordingTimeInSecond, savingTimeInSecond = (int)saveTimeInSecond, fileSizeInMB = float.Parse(string.Format("{0:F3}", fileSize)) });
            // The entry added above keys the file by its name without folder or extension, the
            // same key FileString later extracts from a path, so upload results can find it;
            // float.Parse of the F3 string keeps three decimals.
            Debug.LogFormat("Save GIF Complete! \nFile Length: {0:F2} s\nFile Size: {1:F3}MB.\nSaveTime: {2:F2} s.", recordingTimeInSecond, fileSize, saveTimeInSecond);
            Debug.LogFormat("Save Path: {0}", outputPath);

            TechMgr.Datastore.SaveModelToDisk<AnalyticsAutoDB>();


            // Bumped only on success, so the next save gets the next prefix.
            fileCount++;

            // Runs before isSaving is cleared, so SaveAndUpload's upload starts while this flag is
            // still set.
            OnSaveComplete();

            // End saving
            isSaving = false;
            // Blocks further saves until the next StopRecord clears it.
            isFileSaved = true;
        };

        saveTimeInSecond = Time.time;

        // The frame delay matches the capture delay, so playback speed matches recording.
        GifMaker.GifEncodeOptions encodeOptions = new GifMaker.GifEncodeOptions(outputPath, 0, 1f, 1 / _FPS, GIFFrameCaptureSaveComplete);
        GifMaker.SaveGif(encodeOptions);
        Debug.Log("Saving");
    }

    /// <summary>
    /// The upload starts only after the save completes, and it posts every GIF in the session
    /// folder, not just the new one.
    /// </summary>
    public void SaveAndUpload(GifMaker.SaveComplete OnSaveComplete, OGGIFUploadEndDelegate OGGIFUploadEndDelegate, string FileName, string tag1, string tag2, string tag3)
    {
        Save(() =>
        {
            OnSaveComplete();
            UploadGIFsToServer(OGGIFUploadEndDelegate);

        }, FileName, tag1, tag2, tag3);
    }

    public void SaveAndUpload(GifMaker.SaveComplete OnSaveComplete, string FileName, string tag1, string tag2, string tag3)
    {
        Save(() =>
        {
            OnSaveComplete();
            UploadGIFsToServer();

        }, FileName, tag1, tag2, tag3);
    }

    public void UploadGIFsToServer()
    {
        UploadGIFsToServer((isSuccess) => { });
    }

    /// <summary>
    /// Also skipped on the iOS player; the delegate is not called when the upload is skipped here.
    /// </summary>
    public void UploadGIFsToServer(OGGIFUploadEndDelegate OGGIFUploadEndDelegate)
    {   
        // Disable if not enable
        if (!OGKey.EnableAllTech || !OGKey.EnableOGGIF || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (LogEnabled)
                Debug.Log("[OGGIF].UpdateGIFsToServer: failed, feature not enable");
            return;
        }

        // Outside the editor, only local-network reachability counts as connected.
        if (!isWifiConnected())
        {
            if (LogEnabled)
                Debug.Log("[OGGIF].UpdateGIFsToServer: failed, wifi is not connected");
            return;
        }

        StartCoroutine(PostAndDeleteAllGIF(OGGIFUploadEndDelegate));
    }

    /// <summary>
    /// If a batch is already posting, a second call only waits one frame and returns.
    /// </summary>
    IEnumerator PostAndDeleteAllGIF(OGGIFUploadEndDelegate OGGIFUploadEndDelegate)
    {
        if (LogEnabled)
            Debug.Log("[OGGIF].PostAndDeleteAllGIFs: called");

        // Loop all gif files in save path

        if (!isPosting)
        {
            isPosting = true;

            // Lists every GIF under the current session folder, including subfolders.
            string[] filePaths = Directory.GetFiles(savePath, "*.gif", SearchOption.AllDirectories);

            for (int i = 0; i < filePaths.Length; i++)
            {
                // Post gif file to server
                // Make the loop wait to the end of upload
                string filePath = filePaths[i];
                // Posts are made one at a time: the loop waits until the callback clears this
                // flag.
                bool isWaitingCallback = true;
                // Each file's upload time is measured from its own start.
                uploadTimeInSecond = Time.time;

                // The remote name is the path relative to the GIFFiles root, so it keeps the user
                // and session folders.
                TechMgr.GoogleStorage.PostFileToServer(filePath, "video/gif", filePath.Replace(Application.temporaryCachePath + "/GIFFiles/", string.Empty), "oggif", true, (isSuccess, Url) =>
                 {
					 uploadTimeInSecond = Time.time - uploadTimeInSecond;
					 // Called once per file, not once per batch; with no files it is never called.
					 OGGIFUploadEndDelegate(isSuccess);

                     if (isSuccess)
                     {
                        // Log
                        Debug.LogFormat("Upload completed!\nfileName: {0:G} \nUpload Time: {1:F2} s", FileString(filePath), uploadTimeInSecond);

                        #region Update Data

                        // Upload results are written back only for files that have a matching
                        // entry in the data list.
                        if(TechMgr.Datastore.GetModel<AnalyticsAutoDB>().GIFDataList.Exists(x => x.fileName == FileString(filePath))) 
						{
							TechMgr.Datastore.GetModel<AnalyticsAutoDB>().GIFDataList.Find(x => x.fileName == FileString(filePath)).url = Url;
							TechMgr.Datastore.GetModel<AnalyticsAutoDB>().GIFDataList.Find(x => x.fileName == FileString(filePath)).uploadTimeInSecond = (int)uploadTimeInSecond;
							TechMgr.Datastore.SaveModelToDisk<AnalyticsAutoDB>();

							TechMgr.AnalyticsServer.PostDataToServer();
						}

                        #endregion


                        // Delete
                        DeleteGIF(filePath);
                     }

                     // Cleared on success and failure alike, so the loop never waits on a finished
                     // post.
                     isWaitingCallback = false;
                 });

                yield return new WaitUntil(() => !isWaitingCallback);
            }


            // Cleared only after every file has had its callback.
            isPosting = false;
        }

        yield return new WaitForEndOfFrame();
    }

    private void DeleteGIF(string filePath)
    {
        if (LogEnabled)
            Debug.Log("[OGGIF].DeleteGIF: filePath = " + filePath);

        // Delete from disk
        if (File.Exists(filePath))
            File.Delete(filePath);
    }

    bool isWifiConnected()
    {
        if (Application.isEditor) return true;
        // The editor is always treated as connected.
        return Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork ? true : false;
    }

    /// <summary>
    /// Canvas instance for the touch marker; each recording start replaces it.
    /// </summary>
    GameObject GIFCanvas;

    /// <summary>
    /// Each recording start instantiates a fresh canvas in place of the previous one, which is
    /// destroyed.
    /// </summary>
    void LoadCanvasPrefab()
    {
        if (GIFCanvas != null)
            Destroy(GIFCanvas);
        // Load
        GIFCanvas = Instantiate(Resources.Load<GameObject>("OGGIF Canvas"));
        GIFCanvas.transform.SetParent(gameObject.transform);
        // The canvas uses the same camera as the capture, and RecordTouchSpot converts pointer
        // positions through it.
        GIFCanvas.GetComponentInChildren<Canvas>().worldCamera = Camera.main;
    }

    public void EnableTouchRecord(bool enable)
    {
        // Read only when a recording starts, so a change takes effect on the next StartRecord.
        enableTouchRecord = enable;
    }

    void StartRcordingTouch()
    {
        if (!enableTouchRecord)
            return;

        // Start coroutine after load
        GIFCanvas.SetActive(true);

        StopCoroutine("RecordTouchSpot");
        StartCoroutine("RecordTouchSpot");
    }

    void StopRcordingTouch()
    {
        StopCoroutine("RecordTouchSpot");
        // Hides the canvas whether or not touch recording was enabled.
        GIFCanvas.SetActive(false);
    }

    /// <summary>
    /// After release, the marker waits 0.8 s before it fades.
    /// </summary>
    float delayTime = 0.8f, pointUpTime = 0;
    /// <summary>
    /// Each frame the pointer is held, child 0 of the canvas moves to the pointer in canvas-local
    /// coordinates, any fade is cancelled and the alpha returns to 0.8. Once released, it waits up
    /// to delayTime, then starts a 0.3 s fade to zero.
    /// </summary>
    IEnumerator RecordTouchSpot()
    {
        Canvas canvas = GIFCanvas.GetComponentInChildren<Canvas>();

        canvas.transform.GetChild(0).gameObject.SetActive(true);
        canvas.transform.GetChild(0).GetComponent<Image>().color = new Color(1, 1, 1, 0.8f);

        while (true)
        {
            // wait for the next frame
            yield return new WaitForEndOfFrame();

            if (Input.GetMouseButton(0)) // Moving
            {
                // Move Circle
                Vector2 tempVector;
                RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.GetComponent<RectTransform>(), Input.mousePosition, canvas.GetComponent<Canvas>().worldCamera, out tempVector);
                LeanTween.cancel(canvas.transform.GetChild(0).gameObject);
                canvas.transform.GetChild(0).GetComponent<RectTransform>().anchoredPosition = tempVector;
                canvas.transform.GetChild(0).GetComponent<Image>().color = new Color(1, 1, 1, 0.8f);
            }
            else // Stop
            {
                pointUpTime = Time.time;

                while (!Input.GetMouseButton(0) && Time.time < pointUpTime + delayTime)
                {
                    // The fade below runs whether the wait ended by a new press or by the delay; a
                    // press cancels it on the next frame through LeanTween.cancel.
                    yield return new WaitUntil(() => Input.GetMouseButton(0) || Time.time > pointUpTime + delayTime);
                    LeanTween.alpha(canvas.transform.GetChild(0).GetComponent<RectTransform>(), 0, 0.3f).setEase(LeanTweenType.easeInOutSine);
                }
            }
        }
    }

    #endregion


    #region Backdoor

    /// <summary>
    /// Registers debug buttons that call the same public methods, so the same flag checks apply.
    /// </summary>
    public override void _RegisterBackdoor()
	{
		#region if not enable

		// Disable if not enable
		if (!OGKey.EnableAllTech || !OGKey.EnableOGGIF)
		{
			return;
		}

		#endregion


		// Register Title
		TechMgr.Backdoor.AddTitle("[ OGGIF ]");

		// Toggle log
		TechMgr.Backdoor.AddButton("Enable/Disable Logs", delegate
		{
			m_logEnabled = !m_logEnabled;
			TechMgr.Backdoor.SetStatus("AdMgr Log Enabled = " + m_logEnabled);
		});

        TechMgr.Backdoor.AddSpacing();

        TechMgr.Backdoor.AddButton("Start GIF Recording", delegate
        {
            // Start Record
            StartRecord(() => 
            {
                Debug.Log("OnStartFrameCapture, called before capturing frame");
            }, 
            () =>
            {
                Debug.Log("OnEndFrameCapture, called after capturing frame");
            });
        });

        TechMgr.Backdoor.AddButton("Stop GIF Recording", delegate
        {
			// Stop Record
			StopRecord();
        });

		TechMgr.Backdoor.AddButton("Save GIF", delegate
		{
			// Save To Disk
			Save(() => { }, "Backdoor", "stageorder001", "stagesku003", "3minutes");
		});

        TechMgr.Backdoor.AddButton("Upload GIF To Server", delegate
        {
            // Upload
            UploadGIFsToServer((isSuccess) => { });
        });

        TechMgr.Backdoor.AddButton("Save And Upload GIF", delegate
        {
            // Save And Upload
            SaveAndUpload(() =>
                {

                }, (isSuccess) =>
                {
                    
                }, "BackdoorSaveAndUpload", "tag1", "tag2", "tag3");
        });

        // Restarting by name keeps a single 60-second run active.
        TechMgr.Backdoor.AddButton("Record 60s GIF", delegate
        {
            // Record 60 seconds and save
            StopCoroutine("Record60Second");
            StartCoroutine("Record60Second");
        });

        TechMgr.Backdoor.AddSpacing();

        TechMgr.Backdoor.AddButton("Print GIF Data List", delegate
        {
            // Print
            if(TechMgr.Datastore.GetModel<AnalyticsAutoDB>().GIFDataList.Count < 1)
            {
                Debug.Log("\nNo GIF Data");
                return;
            }

            int i = 0;
            string tempString = "\n[GIF Data List]:\n";
            foreach (AnalyticsAutoDB.GIFData temp in TechMgr.Datastore.GetModel<AnalyticsAutoDB>().GIFDataList)
            {
                tempString += string.Format("[{0:D}]: File: {1:G},\nUrl: {2:G},\nFileSize: {3:G},\nFileSize: {3:G},\nRecordingTime: {4:G},\nSavingTime: {5:G},\nUploadTime: {6:G}\n\n", i, temp.fileName, temp.url, temp.fileSizeInMB, temp.RecordingTimeInSecond, temp.savingTimeInSecond, temp.uploadTimeInSecond);
                i++;
            }
            tempString += "\n\n\n";

            Debug.Log(tempString);
        });
    }

    /// <summary>
    /// Records for 60 s, stops, waits one frame, then saves. With the default one-minute limit the
    /// recording coroutine may stop first, in which case StopRecord returns early.
    /// </summary>
    IEnumerator Record60Second()
    {
        // Record
        StartRecord(() => 
        { 
            Debug.Log("60sStart");
        }, 
        () =>
        {
            
        });

        yield return new WaitForSeconds(60);

        // Stop Record
        StopRecord();
        yield return new WaitForEndOfFrame();

        // Save To Disk
        Save(() => { Debug.Log("Save Complete"); }, "Backdoor60s", "tag1", "tag2", "tag3");
    }

    #endregion


    #region Helper:Key Seperate

    /// <summary>
    /// Removes savePath and keeps the characters up to the first '/' or '.', so
    /// ".../005_a_b_c_X.gif" gives "005_a_b_c_X", the key stored by Save.
    /// </summary>
    string FileString(string str)
    {
        string temp = string.Empty;
        string tempPath = str.Replace(savePath, string.Empty);

        foreach (char item in tempPath.ToCharArray())
        {
            if (item == '/' || item == '.')
                break;

            temp += item;
        }

        return temp;
    }

    #endregion
}
