/*
 * Declares a single parameterless action method that implementers must provide.
 */
using UnityEngine;

public interface IInterazione{
	void AttivaAzione ();

}
