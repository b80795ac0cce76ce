/*
 * Copies the text variable to the system clipboard through a temporary TextEditor, which selects
 * all of its text and copies it, and then finishes.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.UI)]
	[Tooltip("put string in the system clipboard")]
	public class Write_Clipboard : FsmStateAction
	{
		[RequiredField]
		public FsmString text;

		public override void Reset()
		{
			text = "";
		}

		public override void OnEnter()
		{
			TextEditor textEditor = new TextEditor
			{
				text = text.Value
			};
			textEditor.SelectAll();
			textEditor.Copy();
			Finish();
		}
	}
}
