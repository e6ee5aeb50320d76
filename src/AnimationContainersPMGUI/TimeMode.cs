/*
 * Declares an enum with two time modes, RealTime and GameTime.
 */
using UnityEngine;

namespace AnimationContainersPMGUI
{
	public enum TimeMode
	{
		RealTime,
		GameTime,
	}
}
