using UnityEngine;

/// <summary>
/// Internal, so it is visible only in this assembly. The three settable delegates report alert
/// shown, alert closed and tutorial closed.
/// </summary>
internal interface IOGRateUs
{
	OGRateUs.OnRateUsAlertShownDelegate onRateUsAlertShownDelegate { get; set; }
	OGRateUs.OnRateUsAlertClosedDelegate onRateUsAlertClosedDelegate { get; set; }
	OGRateUs.OnRateUsTutorialClosedDelegate onRateUsTutorialClosedDelegate { get; set; }

	void Init ();
	
	bool LogEnabled { get; set; }

	// request for non-incent rate, do not check for any conditions
	void ShowNonincentRateUs ();

	// show incent rate if all conditions match
	// return true when show incent else return false
	bool ShowIncentRateUsIfConditionsOk ();

	void ShowAlertToFeedback ();
}
