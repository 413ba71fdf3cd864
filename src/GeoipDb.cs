/*
 * Stores the country half of a geo-IP lookup and persists it through the datastore. SaveToDisk
 * copies the ISO code, geoname id and eight localized names from the body's "country" object into
 * country, sets isDetectSuccess, and then saves the model whether or not detection succeeded.
 */
using SimpleJSON;

public class GeoipDb
{
    public class CountryData
    {
        public string iso_code = string.Empty;
        public string geoname_id = string.Empty;
        public GeoipData.Names names = new GeoipData.Names();
    }

    /// <summary>
    /// True only after a body whose country iso_code is non-empty; a null body or an empty code
    /// sets it false.
    /// </summary>
    public bool isDetectSuccess;

    public CountryData country = new CountryData();


    public void SaveToDisk(JSONNode body)
    {
        // Set
        if(body == null)
        {
            isDetectSuccess = false;
        }
        else
        {
            string iso_code = (string)body["country"]["iso_code"];
            // On failure the earlier country values are left as they were, so callers should check
            // isDetectSuccess before reading them.
            if(string.IsNullOrEmpty(iso_code))
            {
                isDetectSuccess = false;
            }
            else
            {
                // Set Data
                country.iso_code = (string)body["country"]["iso_code"];
                country.geoname_id = (string)body["country"]["geoname_id"];
                country.names.ja = (string)body["country"]["names"]["ja"];
                country.names.es = (string)body["country"]["names"]["es"];
                // JSON keys use hyphens ("zh-CN", "pt-BR") while the fields use underscores, so
                // each pair is mapped by hand.
                country.names.zh_CN = (string)body["country"]["names"]["zh-CN"];
                country.names.en = (string)body["country"]["names"]["en"];
                country.names.de = (string)body["country"]["names"]["de"];
                country.names.fr = (string)body["country"]["names"]["fr"];
                country.names.pt_BR = (string)body["country"]["names"]["pt-BR"];
                country.names.ru = (string)body["country"]["names"]["ru"];

                // Set
                isDetectSuccess = true;
            }

        }

        // Save
        TechMgr.Datastore.SaveModelToDisk<GeoipDb>();
    }
}

public class GeoipData
{
    /// <summary>
    /// Every name starts as an empty string, so a model that has never been filled holds no nulls.
    /// </summary>
    public class Names
    {
        public string ja = string.Empty;
        public string es = string.Empty;
        public string zh_CN = string.Empty;
        public string en = string.Empty;
        public string de = string.Empty;
        public string fr = string.Empty;
        public string pt_BR = string.Empty;
        public string ru = string.Empty;
    }
}
