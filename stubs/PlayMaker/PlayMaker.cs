// Stand-in for PlayMaker: actions, the Fsm that runs them, its variables, events and attributes.
using System;
using System.Collections;
using UnityEngine;

namespace HutongGames.PlayMaker
{
	public abstract class FsmStateAction
	{
		public Fsm Fsm { get; set; }

		public bool Finished { get; internal set; }

		public virtual void Reset()
		{
		}

		public virtual void OnEnter()
		{
		}

		public virtual void OnUpdate()
		{
		}

		public void Finish()
		{
			Finished = true;
		}

		/// <summary>Runs on the owner's frames, as a MonoBehaviour's coroutine does.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			PlayerLoop.StartCoroutine(routine);
		}
	}

	public class Fsm
	{
		public GameObject Owner { get; set; }

		/// <summary>The last event that an action fired, for the host to read.</summary>
		public FsmEvent LastEvent { get; private set; }

		public void Event(FsmEvent fsmEvent)
		{
			LastEvent = fsmEvent;
		}

		public GameObject GetOwnerDefaultTarget(FsmOwnerDefault ownerDefault)
		{
			return ownerDefault == null ? null : ownerDefault.GameObject?.Value ?? Owner;
		}

		/// <summary>
		/// The host's part: gives the action an Fsm owned by owner, enters it, then runs frames
		/// until it finishes or fires an event, at most maxFrames. Returns the event fired.
		/// </summary>
		public static FsmEvent Run(FsmStateAction action, GameObject owner, int maxFrames = 1000)
		{
			action.Fsm = new Fsm { Owner = owner };
			action.Finished = false;
			action.OnEnter();
			for (int frame = 0; frame < maxFrames && !action.Finished && action.Fsm.LastEvent == null; frame++)
			{
				action.OnUpdate();
				PlayerLoop.RunFrame();
			}
			return action.Fsm.LastEvent;
		}
	}

	public class FsmEvent
	{
		public FsmEvent(string name)
		{
			Name = name;
		}

		public string Name { get; }
	}

	/// <summary>The owner of the Fsm, unless GameObject names another.</summary>
	public class FsmOwnerDefault
	{
		public FsmGameObject GameObject;
	}

	public class FsmVar<T>
	{
		public T Value { get; set; }
	}

	public class FsmString : FsmVar<string>
	{
		public static implicit operator FsmString(string value) => new FsmString { Value = value };
	}

	public class FsmBool : FsmVar<bool>
	{
		public static implicit operator FsmBool(bool value) => new FsmBool { Value = value };
	}

	public class FsmInt : FsmVar<int>
	{
		public static implicit operator FsmInt(int value) => new FsmInt { Value = value };
	}

	public class FsmFloat : FsmVar<float>
	{
		public static implicit operator FsmFloat(float value) => new FsmFloat { Value = value };
	}

	public class FsmColor : FsmVar<Color>
	{
		public static implicit operator FsmColor(Color value) => new FsmColor { Value = value };
	}

	public class FsmGameObject : FsmVar<GameObject>
	{
		public static implicit operator FsmGameObject(GameObject value) => new FsmGameObject { Value = value };
	}

	public class FsmMaterial : FsmVar<Material>
	{
		public static implicit operator FsmMaterial(Material value) => new FsmMaterial { Value = value };
	}

	public enum ActionCategory
	{
		Application,
		StringOperation,
		UI
	}

	public enum UIHint
	{
		Variable
	}

	public class ActionCategoryAttribute : Attribute
	{
		public ActionCategoryAttribute(string category)
		{
		}

		public ActionCategoryAttribute(ActionCategory category)
		{
		}
	}

	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string text)
		{
		}
	}

	public class UIHintAttribute : Attribute
	{
		public UIHintAttribute(UIHint hint)
		{
		}
	}

	public class RequiredFieldAttribute : Attribute
	{
	}
}
