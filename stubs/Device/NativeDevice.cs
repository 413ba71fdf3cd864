// Stand-in for the device's native side (not a real device): system alerts, the on-screen keyboard
// and the app store. It logs what is shown and answers with what the user would do: a label the host
// taps (Tap) picks an alert's button, a queued text (QueueKeyboardText) or a Tap on "Done" closes the
// keyboard. Store openings are logged and kept in StoreOpenings.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Device
{
	public static class NativeDevice
	{
		/// <summary>
		/// The keyboard's button that enters the text as it stands.
		/// </summary>
		public const string KeyboardDone = "Done";

		static readonly Queue<string> s_queuedKeyboardTexts = new Queue<string>();
		static readonly List<NativeAlert> s_openAlerts = new List<NativeAlert>();
		static NativeKeyboard s_openKeyboard;

		/// <summary>
		/// The store pages opened, oldest first.
		/// </summary>
		public static readonly List<string> StoreOpenings = new List<string>();

		public static IList<NativeAlert> OpenAlerts
		{
			get { return s_openAlerts.AsReadOnly(); }
		}

		/// <summary>
		/// Forgets queued answers, open alerts and keyboard, and store openings.
		/// </summary>
		public static void Clear()
		{
			s_queuedKeyboardTexts.Clear();
			s_openAlerts.Clear();
			s_openKeyboard = null;
			StoreOpenings.Clear();
		}

		public static NativeAlert ShowAlert(string title, string message, params string[] buttons)
		{
			NativeAlert alert = new NativeAlert { Title = title, Buttons = buttons };
			s_openAlerts.Add(alert);
			Debug.Log("[Device] Alert \"" + title + "\": " + message + " [" + string.Join("] [", buttons) + "]");
			return alert;
		}

		public static NativeKeyboard ShowKeyboard(string text, string keyboardType, string placeholder)
		{
			s_openKeyboard = new NativeKeyboard { Text = text };
			NativeKeyboard keyboard = s_openKeyboard;
			Debug.Log("[Device] Keyboard (" + keyboardType + "): \"" + text + "\"" + (string.IsNullOrEmpty(placeholder) ? string.Empty : " placeholder \"" + placeholder + "\""));
			AnswerFromQueue();
			return keyboard;
		}

		public static void OpenAppStore(string url)
		{
			StoreOpenings.Add(url);
			Debug.Log("[Device] App store opened: " + url);
		}

		/// <summary>
		/// The user taps the button of that label on an open alert (the oldest that has it), or
		/// "Done" on the open keyboard. False when nothing on screen has that label.
		/// </summary>
		public static bool Tap(string label)
		{
			foreach (NativeAlert alert in s_openAlerts)
			{
				int index = Array.IndexOf(alert.Buttons, label);
				if (index >= 0)
				{
					alert.Answer = index;
					s_openAlerts.Remove(alert);
					Debug.Log("[Device] Alert \"" + alert.Title + "\" tapped: " + label);
					return true;
				}
			}
			if (s_openKeyboard != null && label == KeyboardDone)
			{
				Enter(s_openKeyboard.Text);
				return true;
			}
			return false;
		}

		/// <summary>
		/// The text the user types into the next keyboard (or the one open now).
		/// </summary>
		public static void QueueKeyboardText(string text)
		{
			s_queuedKeyboardTexts.Enqueue(text);
			AnswerFromQueue();
		}

		static void AnswerFromQueue()
		{
			if (s_openKeyboard != null && s_queuedKeyboardTexts.Count > 0)
			{
				Enter(s_queuedKeyboardTexts.Dequeue());
			}
		}

		static void Enter(string text)
		{
			s_openKeyboard.Text = text;
			s_openKeyboard.Done = true;
			s_openKeyboard = null;
			Debug.Log("[Device] Keyboard done: \"" + text + "\"");
		}
	}
}
