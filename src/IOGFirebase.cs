/*
 * Contract for a handler of Firebase dynamic-link events, in the standard event-handler signature.
 */
using System;

using UnityEngine;


/** 
 * Documentation:
 * https://firebase.google.com/docs/reference/unity/namespace/firebase-dynamic-links
 */
public interface IOGFirebase
{
	void OnDynamicLink(object sender, EventArgs args);
}
