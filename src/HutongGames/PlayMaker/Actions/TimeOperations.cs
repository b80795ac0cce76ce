/*
 * Converts between a slider position and a clock time inside the span from 14401 to 71999 seconds,
 * in the direction TimeOperation picks. One path reads SliderPercentage and writes the hours,
 * minutes and seconds variables. The other path reads those variables and moves the slider.
 */
using UnityEngine;
using UnityEngine.UI;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.UI)]
	[Tooltip("Parse the game time from a input day percentage to HHMMSS")]
	public class TimeOperations : FsmStateAction
	{
		public enum Operation
		{
			PercentageToTime,
			TimeToPercentage
		}

		public Operation TimeOperation;

		public Slider SliderPercentage;

		public float DayPercentage;

		public float DayPercentageInSeconds;

		private int hours_draft;

		private int minutes_draft;

		private int seconds_draft;

		public FsmInt hours;

		public FsmInt minutes;

		public FsmInt seconds;

		public override void OnEnter()
		{
			switch (TimeOperation)
			{
			case Operation.PercentageToTime:
				DoPercentageToTime();
				break;
			case Operation.TimeToPercentage:
				DoTimeToPercentage();
				break;
			}
		}

		public void DoPercentageToTime()
		{
			// Example: slider 0.5 gives 43200 seconds, which is 720 minutes and 12 hours. The
			// remainders are both zero, so the time reads 12:00:00. The cast drops any fractional
			// second.
			DayPercentageInSeconds = Mathf.Lerp(14401f, 71999f, SliderPercentage.value);
			DayPercentage = SliderPercentage.value * 100f;
			seconds_draft = (int)DayPercentageInSeconds;
			minutes_draft = seconds_draft / 60;
			hours_draft = minutes_draft / 60;

			seconds.Value = seconds_draft - minutes_draft * 60;
			minutes.Value = minutes_draft - hours_draft * 60;
			hours.Value = hours_draft;

			Finish();
		}

		public void DoTimeToPercentage()
		{
			DayPercentageInSeconds = hours.Value * 3600 + minutes.Value * 60 + seconds.Value;
			// InverseLerp clamps, so a time outside the span puts the slider at 0 or 1.
			DayPercentage = Mathf.InverseLerp(14401f, 71999f, DayPercentageInSeconds);
			SliderPercentage.value = DayPercentage;
			Finish();
		}
	}
}
