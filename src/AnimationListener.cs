/*
 * Callback contract for being told when an animation starts and ends.
 */
using UnityEngine;

public interface AnimationListener
{
	void OnAnimationStart();
	void OnAnimationEnd();
}
