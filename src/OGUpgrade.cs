/*
 * Checks at start-up and on each resume whether the running app version must or may be upgraded,
 * and shows a native alert that sends the user to the device's app store. Init copies the version
 * and store ids, runs one compulsory-first check, and only then marks the plugin ready, so resume
 * checks never run before it. Both checks reread the Android remote-config fields on every call,
 * so backdoor edits to those values take effect on the next check. The backdoor buttons reach the
 * private check methods through SendMessage by method name.
 */
using UnityEngine;

using System;
using System.Globalization;



public class OGUpgrade : BasePlugin, IOGUpgrade
{
	private string m_appleAppId;
	private string m_androidPackageName;
	private bool m_isInit;

	private string m_currVersion = string.Empty;
	private string m_latestAppVersion = string.Empty;
	private string m_compulsoryUpgradeAppVersion = "{}";


	public override void Init()
	{
		// When this returns early, m_isInit stays false, which also keeps _OnApplicationPause from
		// checking.
		if(!OGKey.EnableAllTech||!OGKey.EnableOGUpgrade)
		{
			if (m_logEnabled)
			{
				Debug.Log("[OGUpgrade] Init :: EnableAllTech or EnableOGUpgrade == false");
			}
			return;
		}

		m_currVersion = OGKey.AppVersion;
		m_androidPackageName = OGKey.AndroidPackageName;
		m_appleAppId = OGKey.IOSAppId;

		m_latestAppVersion = TechMgr.Remote.Config.OGUpgradeAndroidLatestAppVersion;
		m_compulsoryUpgradeAppVersion = TechMgr.Remote.Config.OGUpgradeAndroidCompulsoryUpgradeAppVersion;


		CheckUpgradeAtAppOpen();
		m_isInit = true;
    }

    void CheckUpgradeAtAppOpen()
	{
		// A compulsory match wins: the optional alert is shown only when no compulsory one is, so
		// at most one alert appears at open.
		if(CheckCompulsoryUpgrade())
		{
			ShowCompulsoryUpgradeAlert();
		}
		else if(CheckOptionUpgrade())
		{
			ShowOptionUpgradeAlert();
		}
		else
		{
			//do nothing
		}
	}

	/// <summary>
	/// Check latest version bigger than current version
	/// </summary>
	/// <returns><c>true</c>, if option upgrade was checked, <c>false</c> otherwise.</returns>
    bool CheckOptionUpgrade()
    {
		m_latestAppVersion = TechMgr.Remote.Config.OGUpgradeAndroidLatestAppVersion;
		if (string.IsNullOrEmpty(m_latestAppVersion) || string.IsNullOrEmpty(m_currVersion))
		{
			return false;
		}

		bool isResult = false;
		try
		{
			// Versions compare as single decimal numbers, e.g. latest "2.0" against current "1.5"
			// gives 2.0 > 1.5 and true; a value that is no number, such as "1.2.3", throws, is
			// logged and leaves the result false.
			isResult = Convert.ToDouble(m_latestAppVersion, CultureInfo.InvariantCulture) > Convert.ToDouble(m_currVersion, CultureInfo.InvariantCulture);
		}
		catch(System.Exception ex)
		{
			Debug.LogError("Exception caught: " + ex);
		}

		return isResult;
	}

	/// <summary>
	/// Check if current version is into a compulsory upgrate version
	/// <returns><c>true</c>, if compulsory upgrade was checked, <c>false</c> otherwise.</returns>
	/// </summary>
	bool CheckCompulsoryUpgrade()
	{
		m_compulsoryUpgradeAppVersion = TechMgr.Remote.Config.OGUpgradeAndroidCompulsoryUpgradeAppVersion;
		double[] versionList = OGTechUtil.ConvertStringtoDoubleArray(m_compulsoryUpgradeAppVersion);
		bool isResult = false;
		// A current version that is no number (empty, or with two dots) matches no listed version.
		double currVersion;
		if (!double.TryParse(m_currVersion, NumberStyles.Float, CultureInfo.InvariantCulture, out currVersion))
			return false;
		foreach(double version in versionList)
		{
			// The match is exact equality of doubles: a current "2.0" parses to 2.0 and matches a
			// listed 2.0, while "2.01" matches nothing.
			if(version == currVersion)
			{
				isResult = true;
				break;
			}
		}
		return isResult;
	}

	void ShowOptionUpgradeAlert()
	{
		TechMgr.NativeHelper.ShowAlert(OGKey.OptionUpgradeTitle, 
			OGKey.OptionUpgradeMessage, 
			OGKey.OptionUpgradeNegativeButton, 
			OGKey.OptionUpgradePositiveButton,
							(int buttonIndex) =>
							{
								// Index 1 opens the store; index 0 and any other index close the
								// alert without action.
								switch (buttonIndex)
								{
									case 0:
										//do nothing
										break;
									case 1:
										TechMgr.NativeHelper.OpenDeviceAppStore(m_appleAppId, m_androidPackageName);
										break;
									default:
										break;
								}
							});
	}

	void ShowCompulsoryUpgradeAlert()
	{
		TechMgr.NativeHelper.ShowAlert(OGKey.CompulsoryUpgradeTitle,
			OGKey.CompulsoryUpgradeMessage,
			OGKey.CompulsoryUpgradePositiveButton,
							(int buttonIndex) =>
							{
								// The index is ignored, so every press of the single button opens
								// the store.
								TechMgr.NativeHelper.OpenDeviceAppStore(m_appleAppId, m_androidPackageName);
							});
	}


	private void _CheckOptionUpgrade()
	{
		bool result = CheckOptionUpgrade();
		if (result)
		{
			// Store ids are reread from OGKey before the alert, so the store link uses the current
			// keys.
			m_appleAppId = OGKey.IOSAppId;
			m_androidPackageName = OGKey.AndroidPackageName;

			ShowOptionUpgradeAlert();
		}
		TechMgr.Backdoor.SetStatus(string.Format("[OGUpgrade] Check Option Upgrade:{0}",result));
	}

	private void _CheckCompulsoryUpgrade()
	{
		bool result = CheckCompulsoryUpgrade();
		if (result)
		{
			m_appleAppId = OGKey.IOSAppId;
			m_androidPackageName = OGKey.AndroidPackageName;

			ShowCompulsoryUpgradeAlert();
			
		}
		TechMgr.Backdoor.SetStatus(string.Format("[OGUpgrade] Check Compulsory Upgrade:{0}",result));
	}

	private void _ChangeCurrAppVersion()
	{
		// The typed text replaces m_currVersion unchecked; a non-numeric entry makes the option
		// check log and return false and the compulsory check return false.
		OnKeyboardDoneEvent onKeyboardDoneEvent = delegate (string text)
		{
			m_currVersion = text;

			TechMgr.Backdoor.SetStatus(string.Format("[OGUpgrade] Change Curr AppVersion:{0}", m_currVersion));
		};
		TechMgr.NativeHelper.OpenKeyboard(m_currVersion, onKeyboardDoneEvent, TouchScreenKeyboardType.NumberPad);
	}

	private void _PrintCheckInfo()
	{
		if(m_logEnabled)
			Debug.Log ("[OGUpgrade] Info\n" +
			"Current Version:" + m_currVersion + "\n" +
			"latest App Version:" + m_latestAppVersion + "\n" +
			"compulsory Upgrade App Version:" + m_compulsoryUpgradeAppVersion + "\n");
	}

	public override void _RegisterBackdoor()
	{
		if (!OGKey.EnableAllTech||!OGKey.EnableOGUpgrade)
		{
			return;
		}

		TechMgr.Backdoor.AddTitle("[ OGUpgrade ]");

		TechMgr.Backdoor.AddButton("Enable/Disable Log", () => {
			m_logEnabled = !m_logEnabled;
			TechMgr.Backdoor.SetStatus(string.Format("{0}", m_logEnabled?"[OGUpgrade] Enable log":"[OGUpgrade] Disable log"));
		});

        TechMgr.Backdoor.AddButton("Check Option Upgrade", () => {
			// GameObject.Find by this object's name reaches the object TechMgr named "~OGUpgrade",
			// and SendMessage can call the private method by name; renaming either method breaks
			// the button.
			GameObject.Find (gameObject.name).SendMessage ("_CheckOptionUpgrade");
		});
        TechMgr.Backdoor.AddButton("Check Compulsory Upgrade", () => {
			GameObject.Find (gameObject.name).SendMessage ("_CheckCompulsoryUpgrade");
		});
        TechMgr.Backdoor.AddButton("Print Check Info", () => {
			GameObject.Find (gameObject.name).SendMessage ("_PrintCheckInfo");
        });
        TechMgr.Backdoor.AddSpacing();
        // Both platform fields are set, but the checks in this class read only the Android ones.
        TechMgr.Backdoor.AddButton("Change Latest App Version to 2", () => {
			TechMgr.Remote.Config.OGUpgradeIOSLatestAppVersion = "2.0";
			TechMgr.Remote.Config.OGUpgradeAndroidLatestAppVersion = "2.0";
		});
        TechMgr.Backdoor.AddButton("Change Current AppVersion to 2.0", () => {
			m_currVersion = "2.0";
		});

        TechMgr.Backdoor.AddButton("Change Compulsory Upgrade App Version to {2.0}", () => {
			TechMgr.Remote.Config.OGUpgradeAndroidCompulsoryUpgradeAppVersion = "{2.0}";
			TechMgr.Remote.Config.OGUpgradeIOSCompulsoryUpgradeAppVersion = "{2.0}";
		});
    }

	public override void _OnApplicationPause(bool pauseStatus)
	{
		if (Application.isEditor) return;
		if(!OGKey.EnableAllTech||!OGKey.EnableOGUpgrade) return;
		if(!m_isInit) return;

		// Only a resume rechecks, and only for a compulsory upgrade, so a declined optional alert
		// is not shown again by resuming.
		if(pauseStatus)
		{
			//do nothing
		}
		else
		{
			if(CheckCompulsoryUpgrade())
			{
				ShowCompulsoryUpgradeAlert();
			}
		}
	}
}
