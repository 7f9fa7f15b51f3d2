/*
 * Holds the target platform as a static setting; it defaults to IOS_GENERIC, the first enum value,
 * and every assignment is logged.
 */
using System;
using UnityEngine;
using Beltalix;

public static class ProgramEdition {
	[Serializable]
	public enum Platforms {
		IOS_GENERIC,
		ANDROID_GENERIC,
		ANDROID_AMAZON,
		PLAYBOOK,
		STANDALONE_MAC,
		STANDALONE_WIN,
		STANDALONE_WEB
		
	}

	static Platforms _platform;

	public static Platforms platform {
		get {
			return _platform;
		}
		set {
			_platform = value;
			uDebug.Info("Platform set to: " + value.ToString());
		}
	}
}
