// Stand-in for the CUDLR console library's CommandAttribute (not the real library): the attribute
// type only, which CUDLR's QueuedCommand names.
using System;

namespace CUDLR
{
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public class CommandAttribute : Attribute
	{
	}
}
