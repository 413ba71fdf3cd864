using System;
using System.Globalization;

/// <summary>
/// Helpers shared by the plugins.
/// </summary>
public static class OGTechUtil
{
	/// <summary>
	/// Reads a braced, comma separated list of numbers: "{}" gives an empty array, "{2.0}" one value,
	/// "{1.0,1.1}" two. Values are parsed with Convert.ToDouble in the invariant culture, as OGUpgrade
	/// parses the app version, so both compare alike.
	/// </summary>
	public static double[] ConvertStringtoDoubleArray(string str)
	{
		string list = str.Trim().TrimStart('{').TrimEnd('}').Trim();
		if (list.Length == 0)
		{
			return new double[0];
		}

		string[] items = list.Split(',');
		double[] values = new double[items.Length];
		for (int i = 0; i < items.Length; i++)
		{
			values[i] = Convert.ToDouble(items[i].Trim(), CultureInfo.InvariantCulture);
		}
		return values;
	}
}
