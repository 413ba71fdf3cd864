// Stand-in for the Facebook SDK for Unity (not the real SDK): the answer of a call.
namespace Facebook.Unity
{
	internal class ResultBase : ILoginResult, IGraphResult, IAppRequestResult, IShareResult
	{
		internal ResultBase(string rawResult, string error)
		{
			RawResult = rawResult;
			Error = error;
		}

		public string Error { get; private set; }

		public string RawResult { get; private set; }
	}
}
