/*
 * Switches the XR device when the state is entered. None loads a device named "None" and turns XR
 * off, while Oculus and OpenVr load that device and turn XR on. The change runs as a coroutine, so
 * Finish is called without waiting for it to end.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.XR;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("Matteo")]
	public class VrMode_Action : FsmStateAction
	{
		public enum VrMode
		{
			None,
			Oculus,
			OpenVr
		}

		public VrMode vrmode;

		public override void Reset()
		{
			vrmode = VrMode.None;
		}

		public override void OnEnter()
		{
			DoVrMode();
			Finish();
		}

		private void DoVrMode()
		{
			switch (vrmode)
			{
			case VrMode.None:
				StartCoroutine(LoadDevice("None"));
				Debug.Log("None Mode enabled");
				break;
			case VrMode.Oculus:
				StartCoroutine(LoadDevice("Oculus", enable: true));
				Debug.Log("Oculus Mode enabled");
				break;
			case VrMode.OpenVr:
				StartCoroutine(LoadDevice("OpenVr", enable: true));
				Debug.Log("OpenVr Mode enabled");
				break;
			}
		}

		private IEnumerator LoadDevice(string newDevice, bool enable = false)
		{
			XRSettings.LoadDeviceByName(newDevice);
			// Waits one frame between loading the device and setting the enabled flag.
			yield return null;
			XRSettings.enabled = enable;
		}
	}
}
