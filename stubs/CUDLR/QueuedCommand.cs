namespace CUDLR
{
	/// <summary>
	/// A struct, so it is copied by value wherever it is stored or passed.
	/// </summary>
	struct QueuedCommand
	{
		public CommandAttribute command;
		public string[] args;
	}
}
