// Stand-in for the Facebook SDK for Unity (not the real SDK): what every call answers.
namespace Facebook.Unity
{
	public interface IResult
	{
		/// <summary>
		/// The failure's message; null when the call succeeded or the dialog was cancelled.
		/// </summary>
		string Error { get; }

		/// <summary>
		/// The answer as JSON text, shaped as the service's.
		/// </summary>
		string RawResult { get; }
	}
}
