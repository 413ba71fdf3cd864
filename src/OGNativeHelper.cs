using UnityEngine;

/// <summary>
/// buttonIndex tells which button closed the alert. The two ShowAlert overloads differ only in
/// whether a cancel button title is given.
/// </summary>
public delegate void OnAlertDismissedDelegate(int buttonIndex);
public delegate void OnKeyboardDoneEvent(string text);
public delegate void OnAppStoreCloseDelegate();

public interface IOGNativeHelper {
	void ShowAlert(string title, string msg, string otherButtonTitle, OnAlertDismissedDelegate onAlertDismissedDelegate);
	void ShowAlert(string title, string msg, string cancelButtonTitle, string otherButtonTitle, OnAlertDismissedDelegate onAlertDismissedDelegate);

	void ShowViralSurvey();
	void OpenDeviceAppStore(string appleAppId, string androidPackageName);

	/// <summary>
	/// Takes both an iOS deep link and an Android package name, so one call serves either platform.
	/// </summary>
	bool DetectApp(string iOSDeepLink, string androidPackageName);
	void OpenApp(string iOSDeepLink, string androidPackageName);

	bool ExcludeFilePathFromICloudBackup(string filePath);
	/// <summary>
	/// The defaults match Unity's TouchScreenKeyboard options: default type, autocorrection on,
	/// single-line, not secure.
	/// </summary>
	void OpenKeyboard(string text, OnKeyboardDoneEvent onKeyboardDoneEvent, TouchScreenKeyboardType keyboardType = TouchScreenKeyboardType.Default, bool autocorrection = true, bool multiline = false, bool secure = false, bool alert = false, string textPlaceholder = "");

	void TakeScreenshot();
	/// <summary>
	/// TakeScreenshotAndShare does the capture and the share in one call.
	/// </summary>
	void ShareWithLastScreenshot(string msg, string link);
	void TakeScreenshotAndShare(string msg, string link);
	void ShareCustomImage(string msg, string link, string photoFilename);

	string GetUniqueDeviceID();
}
