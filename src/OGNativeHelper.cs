/*
 * Wraps native alerts, the keyboard and store opening, and declares the native-helper contract
 * with its callback delegates. Showing an alert or keyboard stores the Device handle, the current
 * frame count and the caller's delegate in a pending list. Update polls every pending entry each
 * frame. Once an alert has an Answer of 0 or more, or a keyboard is Done, Update removes the entry
 * and calls the delegate with the button index or the text.
 */
using UnityEngine;
using System.Collections.Generic;

public delegate void OnAlertDismissedDelegate(int buttonIndex);
public delegate void OnKeyboardDoneEvent(string text);
public delegate void OnAppStoreCloseDelegate();

public interface IOGNativeHelper {
	void ShowAlert(string title, string msg, string otherButtonTitle, OnAlertDismissedDelegate onAlertDismissedDelegate);
	void ShowAlert(string title, string msg, string cancelButtonTitle, string otherButtonTitle, OnAlertDismissedDelegate onAlertDismissedDelegate);

	void ShowViralSurvey();
	void OpenDeviceAppStore(string appleAppId, string androidPackageName);

	bool DetectApp(string iOSDeepLink, string androidPackageName);
	void OpenApp(string iOSDeepLink, string androidPackageName);

	bool ExcludeFilePathFromICloudBackup(string filePath);
	void OpenKeyboard(string text, OnKeyboardDoneEvent onKeyboardDoneEvent, TouchScreenKeyboardType keyboardType = TouchScreenKeyboardType.Default, bool autocorrection = true, bool multiline = false, bool secure = false, bool alert = false, string textPlaceholder = "");

	void TakeScreenshot();
	void ShareWithLastScreenshot(string msg, string link);
	void TakeScreenshotAndShare(string msg, string link);
	void ShareCustomImage(string msg, string link, string photoFilename);

	string GetUniqueDeviceID();
}

/// <summary>
/// Native dialogs, keyboard and app store of the device. The device answers later; its answer
/// reaches the callback from Update on a frame after the one that showed the dialog, as native
/// callbacks reach Unity.
/// </summary>
public class OGNativeHelper : BasePlugin
{
	/// <summary>
	/// Pairs a native alert with the frame it was shown on and its callback. shownFrame lets Update
	/// hold the callback until a later frame, even when the answer is already set.
	/// </summary>
	private class PendingAlert
	{
		public Device.NativeAlert alert;
		public int shownFrame;
		public OnAlertDismissedDelegate onAlertDismissedDelegate;
	}

	private class PendingKeyboard
	{
		public Device.NativeKeyboard keyboard;
		public int shownFrame;
		public OnKeyboardDoneEvent onKeyboardDoneEvent;
	}

	/// <summary>
	/// Entries leave these lists only when Update delivers them.
	/// </summary>
	private List<PendingAlert> m_alerts = new List<PendingAlert>();
	private List<PendingKeyboard> m_keyboards = new List<PendingKeyboard>();

	/// <summary>
	/// One button: buttonIndex 0.
	/// </summary>
	public void ShowAlert(string title, string msg, string otherButtonTitle, OnAlertDismissedDelegate onAlertDismissedDelegate)
	{
		ShowAlert(title, msg, new string[] { otherButtonTitle }, onAlertDismissedDelegate);
	}

	/// <summary>
	/// Two buttons: buttonIndex 0 is the cancel button, 1 the other.
	/// </summary>
	public void ShowAlert(string title, string msg, string cancelButtonTitle, string otherButtonTitle, OnAlertDismissedDelegate onAlertDismissedDelegate)
	{
		ShowAlert(title, msg, new string[] { cancelButtonTitle, otherButtonTitle }, onAlertDismissedDelegate);
	}

	/// <summary>
	/// Opens the game's page in the App Store on iOS, in Google Play otherwise.
	/// </summary>
	public void OpenDeviceAppStore(string appleAppId, string androidPackageName)
	{
		string url = OGPlatform.IsIOS ?
			"itms-apps://itunes.apple.com/app/id" + appleAppId :
			"market://details?id=" + androidPackageName;
		if (m_logEnabled)
		{
			Debug.Log("[OGNativeHelper] OpenDeviceAppStore " + url);
		}
		Device.NativeDevice.OpenAppStore(url);
	}

	/// <summary>
	/// The defaults match Unity's TouchScreenKeyboard options. onKeyboardDoneEvent gets the text
	/// entered.
	/// </summary>
	public void OpenKeyboard(string text, OnKeyboardDoneEvent onKeyboardDoneEvent, TouchScreenKeyboardType keyboardType = TouchScreenKeyboardType.Default, bool autocorrection = true, bool multiline = false, bool secure = false, bool alert = false, string textPlaceholder = "")
	{
		if (m_logEnabled)
		{
			Debug.Log("[OGNativeHelper] OpenKeyboard " + keyboardType);
		}
		// keyboardType reaches the device as its enum name, so NumberPad is sent as "NumberPad".
		m_keyboards.Add(new PendingKeyboard
		{
			keyboard = Device.NativeDevice.ShowKeyboard(text, keyboardType.ToString(), textPlaceholder),
			shownFrame = Time.frameCount,
			onKeyboardDoneEvent = onKeyboardDoneEvent
		});
	}

	/// <summary>
	/// Shared by both public overloads; the buttons go to the device in the order given.
	/// </summary>
	private void ShowAlert(string title, string msg, string[] buttons, OnAlertDismissedDelegate onAlertDismissedDelegate)
	{
		if (m_logEnabled)
		{
			Debug.Log("[OGNativeHelper] ShowAlert " + title);
		}
		m_alerts.Add(new PendingAlert
		{
			alert = Device.NativeDevice.ShowAlert(title, msg, buttons),
			shownFrame = Time.frameCount,
			onAlertDismissedDelegate = onAlertDismissedDelegate
		});
	}

	void Update()
	{
		// ToArray iterates over a copy so that Remove inside the loop does not invalidate the
		// enumeration, which would throw InvalidOperationException.
		foreach (PendingAlert pending in m_alerts.ToArray())
		{
			// An Answer below zero means the alert is still open. The frame check delays an alert
			// answered in its own frame: shown and answered at frame 100, it is delivered at 101.
			if (pending.alert.Answer >= 0 && Time.frameCount > pending.shownFrame)
			{
				// The entry is removed before its callback runs, so it cannot fire twice. An alert
				// shown from inside the callback is not in this snapshot and waits for the next
				// Update.
				m_alerts.Remove(pending);
				// A null delegate is allowed; the entry is still removed.
				if (pending.onAlertDismissedDelegate != null)
				{
					pending.onAlertDismissedDelegate(pending.alert.Answer);
				}
			}
		}

		foreach (PendingKeyboard pending in m_keyboards.ToArray())
		{
			if (pending.keyboard.Done && Time.frameCount > pending.shownFrame)
			{
				m_keyboards.Remove(pending);
				if (pending.onKeyboardDoneEvent != null)
				{
					// Text is read at delivery, one frame or more after Done first turned true.
					pending.onKeyboardDoneEvent(pending.keyboard.Text);
				}
			}
		}
	}
}
