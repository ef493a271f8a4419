/*
 * Holds the timing settings, callbacks, controller and extra properties that describe one wheel.
 * Clone makes a copy of all of them.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Slot.SlotCommon.Slot106;

namespace TelmeRia.Minigame
{
	public class WheelInfo
	{
		public int Index;
		public int SectorsCount;
		public int StartDuration;
		public int StopDuration;
		public int RotationDuration;
		public float StartOffset;
		public float RotationFrequency;

		public Action<int> SectorChanged;
		public Func<long, string> StateGetter;
		public IWheelController Controller;
		
		public IReadOnlyDictionary<string, object> Properties;

		/// <summary>
		/// Every field is copied by assignment, so the copy shares the same delegates, Controller
		/// and Properties dictionary. Replacing a field on the copy leaves the source untouched,
		/// but both still point to the same shared objects.
		/// </summary>
		public WheelInfo Clone() => new WheelInfo
			{
				Index = Index,
				SectorsCount = SectorsCount,
				StartDuration = StartDuration,
				StopDuration = StopDuration,
				RotationDuration = RotationDuration,
				StartOffset = StartOffset,
				RotationFrequency = RotationFrequency,
				SectorChanged = SectorChanged,
				StateGetter = StateGetter,
				Controller = Controller,
				Properties = Properties
			};
	}
}
