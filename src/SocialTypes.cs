/*
 * Social types: a Facebook graph request record, an HTTP verb enum, Instagram post result codes, a
 * Twitter manager contract and challenge callbacks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the same four values that FacebookGraphRequest takes in its longest overload.
/// </summary>
public struct GraphRequest {
	public string path;
	public HTTPMethod httpMethod;
	public Action<string, object> completionHandler;
	public Dictionary<string, object> parameters;
}

public enum HTTPMethod {
	GET,
	POST
}

public enum InstagramPostResult {
	RESULT_OK,
	NO_APPLICATION_INSTALLED,
	USER_CANCELLED,
	SYSTEM_VERSION_ERROR,
	INTERNAL_EXCEPTION
}

public interface TwitterManagerInterface : UnionAssets.FLE.IDispatcher {
	void Init();
	void Init(string consumer_key, string consumer_secret);
	void AuthenticateUser();
	void LoadUserData();
	void Post(string status);
	void Post(string status, Texture2D texture);
	TwitterPostingTask PostWithAuthCheck(string status);
	TwitterPostingTask PostWithAuthCheck(string status, Texture2D texture);
	void LogOut();
	bool IsAuthed { get; }
	bool IsInited { get; }
	TwitterUserInfo userInfo { get; }
}

/// <summary>
/// Defaults declared on a delegate apply when invoking through that delegate type, so callers may
/// pass only isChallenged. The variants differ in whether additionalData is byte[] or string, and
/// in the extra category and avatar.
/// </summary>
public delegate void PlayChallenge(bool isChallenged, string primaryData = null, byte[] additionalData = null, float? score = null, string opponentName = null, Sprite profilePicture = null);
public delegate void PlayChallengeOld(bool isChallenged, string primaryData = null, string additionalData = null, float? score = null, string opponentName = null, Sprite profilePicture = null);
public delegate void PlayChallengeWithParameters(bool isChallenged, string primaryData = null, byte[] additionalData = null, float? score = null, string opponentName = null, Sprite profilePicture = null, string category = null, string avatar = null);
