/*
 * Contract with a single member, a flag that turns logging on or off.
 */
using UnityEngine;


using LitJson;

public interface IOGUpgrade
{
	bool LogEnabled { get; set; }
}
