using UnityEngine;

namespace AssemblyCSharp {
	public class SkillMeter {
		private float _startTime;

		/// <summary>
		/// Resets the meter for the run that begins now.
		/// </summary>
		public void Init() {
			_startTime = Time.time;
		}
	}
}
