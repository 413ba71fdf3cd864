/*
 * Contract for tuning values read from a spreadsheet into TunerDB, choosing one ABSet by order or
 * by stepping, with load and switch callbacks.
 */
using UnityEngine;

public delegate void OGTunerDelegate();

public interface IOGTuner
{
	TunerDB TunerDB { get; set;	}

	ABSet selectedABSet { get; set; }
	void SelectSet(int setOrder);
	void SwitchSet(bool isNext);

	string spreadsheetId { get; set; }
	void GetSheetValue();

	OGTunerDelegate OnTunerLoadedDelegate {get; set; }

	OGTunerDelegate OnSetSwitchDelegate {get; set; }
}
