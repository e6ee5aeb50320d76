/*
 * Utility contracts and enums: hit testing, string encryption, screen anchors, speech queue modes
 * and tile flags.
 */
using System;
using UnityEngine;

public interface IDragObserverHitTestPMGUI {
	ObserverColliderPMGUI HitTest(ref Vector3 position);
}

public interface IEncryption {
	string Encrypt(string plainText, string password);
	bool TryDecrypt(string cipherText, string password, out string plainText);
}

public enum ScreenPosition {
	UpperLeft,
	UpperMiddle,
	UpperRight,
	Left,
	Middle,
	Right,
	LowerLeft,
	LowerMiddle,
	LowerRight
}

public enum TTSQueueMode {
	Flush,
	Add
}

[Flags]
public enum tk2dTileFlags {
	None = 0,
	FlipX = 0x01000000,
	FlipY = 0x02000000,
	Rot90 = 0x04000000
}
