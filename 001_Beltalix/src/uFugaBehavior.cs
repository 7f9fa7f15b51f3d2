/*
 * A Unity component that forwards the engine's pause and quit messages to subscribers and runs a
 * callback after a wait, either through a coroutine timer or through an iTween move whose
 * completion message calls the stored callback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Beltalix
{
	
	public class uFugaBehavior : MonoBehaviour
	{

		public delegate void ApplicationPauseHandler ( bool pOnPause );
		public delegate void ApplicationQuitHandler ();
		public delegate void PopupConfirmedHandler ();
		public delegate void PopupCanceledHandler ();
		public delegate void DelayableFunction ();
		public delegate void RunCallbackHandler ();
		
		public event ApplicationPauseHandler onApplicationPause;
		public event ApplicationQuitHandler onApplicationQuit;
		private RunCallbackHandler callback;

		public void InitializePlatformServices ()
		{
		}


		void Awake ()
		{
		}
		

		void OnApplicationPause(bool pOnPause)
		{
			if ( onApplicationPause != null )
				onApplicationPause(pOnPause);
		}

		void OnApplicationQuit()
		{
			if ( onApplicationQuit != null )
				onApplicationQuit();
		}

		public void Delay ( float pDelay, DelayableFunction pFunction )
		{
			// The coroutine belongs to this component, so deactivating or destroying its
			// GameObject stops it before the function runs.
			StartCoroutine(DelayCoroutine(pDelay, pFunction));
		}

		private IEnumerator DelayCoroutine ( float pDelay, DelayableFunction pFunction )
		{
			yield return new WaitForSeconds(pDelay);
			pFunction();
		}
		
		
		public void RunCallbackIn (float time, RunCallbackHandler pCallBack)
		{
			// A later call overwrites this field, so every pending tween's completion calls the
			// callback stored last.
			callback = pCallBack;
			// The tween also moves this GameObject to the world origin; "ignoretimescale" keeps it
			// counting while Time.timeScale is zero, unlike WaitForSeconds.
			iTween.MoveTo(gameObject, iTween.Hash("position",Vector3.zero, "oncomplete", "OnCallbackIn", "time", time, "ignoretimescale", true));
		}

		private void OnCallbackIn()
		{
			callback();
		}
		
	}
}
