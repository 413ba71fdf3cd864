/*
 * Looks up the device's country through a remote GeoIP web service and keeps the answer in a
 * GeoipDb model taken from the datastore. DetectCountry first checks the two feature flags, then
 * answers at once from the model if an earlier detection succeeded, or else starts a coroutine
 * that makes the request, hands the parsed JSON to the model's SaveToDisk and reports whatever the
 * model then holds. Init must run before DetectCountry or the debug buttons, because they all read
 * m_db. The debug menu adds buttons to toggle logging, print the stored result and start a
 * detection.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Text;
using System.Collections.Generic;
using SimpleJSON;

/// <summary>
/// OGGeoip
/// </summary>
public class OGGeoip : BasePlugin, IOGGeoip
{
    /// <summary>
    /// Shared by every detection: the coroutine writes it through SaveToDisk and both DetectCountry
    /// and the callback read back from it.
    /// </summary>
    public GeoipDb m_db;

    public OGGeoip()
    {

    }

    public override void Init()
    {
        // Fetched once here, so calls before Init find m_db null.
        m_db = TechMgr.Datastore.GetModel<GeoipDb>();
    }

    #region interface implementation =============================================

    /// <summary>
    /// Detects the country.
    /// </summary>
    /// <param name="onCountryDetect">On country detect.</param>
    public void DetectCountry(OnCountryDetect onCountryDetect)
    {
        if (!OGKey.EnableAllTech || !OGKey.EnableOGGeoip)
        {
            Debug.Log("[OGGeoip] DetectCountry :: EnableAllTech or EnableOGGeoip false");
            // The callback still runs when the feature is off, with a failure flag, empty codes
            // and null names.
            onCountryDetect(false, string.Empty, string.Empty, null);
            return;
        }
        if (!m_db.isDetectSuccess)
        {
            // Uses the string overload of StartCoroutine, which passes the single callback
            // argument through. Each call made before a successful detection starts its own
            // request.
            StartCoroutine("DetectCountryCoroutine", onCountryDetect);
        }
        else
        {
            onCountryDetect(true, m_db.country.iso_code, m_db.country.geoname_id, m_db.country.names);
        }
    }

    private IEnumerator DetectCountryCoroutine(OnCountryDetect onCountryDetect)
    {
        Dictionary<string, string> headers = new Dictionary<string, string>();
        // HTTP Basic credentials: "userId:licenseKey" as ASCII bytes, then Base64. For example,
        // user "a" and key "b" give "a:b", so the header is "Basic YTpi".
        headers.Add("Authorization", "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes(OGKey.OGGeoipUserId + ":" + OGKey.OGGeoipLicenseKey)));
        // With a null body, WWW sends a GET that carries the authorization header.
        WWW www = new WWW(OGKey.OGGeoipUrl, null, headers);

        yield return www;

        if (!string.IsNullOrEmpty(www.error))
        {
            if (m_logEnabled)
            {
                Debug.LogWarning("[OGGeoip] :: DetectCountry - www.error = \n\n" + www.error + "\n");
            }
            // On a transport error the callback gets false, along with whatever country data the
            // model held before.
            onCountryDetect(false, m_db.country.iso_code, m_db.country.geoname_id, m_db.country.names);
            yield break;
        }
        try
        {
            // Parse or save failures are only logged, and control still reaches the callback
            // below.
            m_db.SaveToDisk(JSON.Parse(www.text));
        }
        catch (Exception e)
        {
            Debug.LogWarning("Exception caught: " + e);
        }

        // The success flag is read from the model, not assumed, so a response that fails to parse
        // or save reports the model's earlier state.
        onCountryDetect(m_db.isDetectSuccess, m_db.country.iso_code, m_db.country.geoname_id, m_db.country.names);
    }


    #endregion =====================================================================

    #region Backdoor

    public override void _RegisterBackdoor()
    {
        // The debug section is registered only when both flags are on.
        if (!OGKey.EnableAllTech || !OGKey.EnableOGGeoip)
        {
            return;
        }

        TechMgr.Backdoor.AddTitle("[ OGGeoip ]");
        TechMgr.Backdoor.AddButton("Enable/Disable Logs", delegate ()
        {
            m_logEnabled = !m_logEnabled;
            TechMgr.Backdoor.SetStatus("Geoip LogEnabled = " + m_logEnabled);
        });

        TechMgr.Backdoor.AddButton("Print GeoipDb", delegate ()
        {
            if (!OGKey.EnableAllTech || !OGKey.EnableOGGeoip)
            {
                Debug.Log("[OGGeoip] DetectCountry :: EnableAllTech or EnableOGGeoip false");
                return;
            }
            TechMgr.Backdoor.SetStatus("Print GeoipDb");
            Debug.Log("[OGGeoip] :: Print GeoipDb \n\n ==  isDetectSuccess " +
            m_db.isDetectSuccess +
            "\n ==  iso_code " +
            m_db.country.iso_code +
            "\n ==  geoname_id " +
            m_db.country.geoname_id +
            "\n ==  names.ja " +
            m_db.country.names.ja +
            "\n ==  names.es " +
            m_db.country.names.es +
            "\n ==  names.zh_CN " +
            m_db.country.names.zh_CN +
            "\n ==  names.en " +
            m_db.country.names.en +
            "\n ==  names.de " +
            m_db.country.names.de +
            "\n ==  names.fr " +
            m_db.country.names.fr +
            "\n ==  names.pt_BR " +
            m_db.country.names.pt_BR +
            "\n ==  names.ru " +
            m_db.country.names.ru + "\n\n");
        });

        TechMgr.Backdoor.AddButton("Detect Country", delegate ()
        {
            TechMgr.Backdoor.SetStatus("Detect ...");
            // Runs the same path as game code, so the status shows "Detect Done" whether the
            // answer came from the model or from a new request.
            DetectCountry(delegate (bool isDetectSuccess, string iso_code, string geoname_id, GeoipData.Names names)
            {
                TechMgr.Backdoor.SetStatus("Detect Done");
                Debug.Log("[OGGeoip] :: DetectCountry isDetectSuccess " + isDetectSuccess + "\n\n ==  iso_code " + iso_code + "\n ==  geoname_id " + geoname_id + "\n ==  names.en " + names.en + "\n\n");
            });
        });
    }

    #endregion Backdoor
}
