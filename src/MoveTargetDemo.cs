/*
 * Moves this object back and forth along its local forward axis: it waits delay seconds, moves for
 * duration seconds, reverses direction, and repeats.
 */
using UnityEngine;
using System.Collections;

public class MoveTargetDemo : MonoBehaviour 
{
	Transform xform;
	bool moveForward = true;
	float speed = 20f;
	float duration = 0.6f;
	float delay = 3f;	// delay before moving target
	
	
	void Start()
	{
		xform = transform;
		StartCoroutine( MoveTarget() );
	}
	
	
	IEnumerator MoveTarget()
	{
		// delay before moving
		yield return new WaitForSeconds( delay );
		
		var savedTime = Time.time;
		// At 20 units per second for 0.6 seconds, each leg covers about 12 units, depending on
		// frame timing.
		while( Time.time - savedTime < duration )
		{
			// move our target back and forth
			if( moveForward )
				xform.Translate( Vector3.forward * ( Time.deltaTime * speed ) );
			else
				xform.Translate( Vector3.back * ( Time.deltaTime * speed ) );
			yield return null;
		}
		moveForward = !moveForward;
		// A new coroutine is started for the next cycle, and this one then ends.
		StartCoroutine( MoveTarget() );
	}
		

}
