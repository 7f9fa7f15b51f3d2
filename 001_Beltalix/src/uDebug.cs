/*
 * Passes an info message straight to Unity's Debug.Log, adding nothing.
 */
using UnityEngine;

namespace Beltalix
{
	public static class uDebug
	{
		public static void Info(string message)
		{
			Debug.Log(message);
		}
	}
}
