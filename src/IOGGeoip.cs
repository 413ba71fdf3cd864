/*
 * Contract for detecting the player's country; the callback's code, id and names default to empty
 * or null.
 */
using UnityEngine;

using LitJson;

public delegate void OnCountryDetect (bool isDetectSuccess, string iso_code="", string geoname_id="", GeoipData.Names names= null);

interface IOGGeoip
{
	void DetectCountry (OnCountryDetect OnCountryDetect);
}
