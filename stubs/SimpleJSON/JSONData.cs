// Stand-in for the SimpleJSON library (not the library itself): a JSON value node (string, number,
// true/false or null).
using System.Text.Json;

namespace SimpleJSON
{
	public class JSONData : JSONNode
	{
		private string m_Data;
		private bool m_IsString;

		internal JSONData(string aData, bool aIsString)
		{
			m_Data = aData;
			m_IsString = aIsString;
		}

		public override string Value
		{
			get { return m_Data; }
		}

		internal override bool IsNull
		{
			get { return m_Data == null; }
		}

		/// <summary>
		/// The value as JSON text: a string quoted and escaped, a number or true/false as written.
		/// </summary>
		public override string ToString()
		{
			if (m_Data == null)
			{
				return "null";
			}
			return m_IsString ? JsonSerializer.Serialize(m_Data) : m_Data;
		}
	}
}
