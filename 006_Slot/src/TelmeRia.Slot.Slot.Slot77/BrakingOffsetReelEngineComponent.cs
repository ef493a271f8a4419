/*
 * Reel engine component that builds a BrakingOffsetReelEngine from the machine environment,
 * passing its integer braking offset on as the stacked-icon length.
 */
using System;
using TelmeRia.Shared.Slot.EnvironmentComponents;

namespace TelmeRia.Slot.Slot.Slot77
{
	internal class BrakingOffsetReelEngineComponent : ReelEngineComponent<BrakingOffsetReelEngine>
	{
		private readonly int _brakingOffset;

		public BrakingOffsetReelEngineComponent(int brakingOffset)
			: base(false)
		{
			_brakingOffset = brakingOffset;
		}

		public override TelmeRia.Core.ReelEngine CreateEngine()
		{
			// Arguments follow the engine constructor's parameter order. The int offset is cast to
			// uint and becomes stackedIconsLength, which the engine reduces by one.
			return (BrakingOffsetReelEngine)Activator.CreateInstance(typeof(BrakingOffsetReelEngine), base.Game, base.MachineEnvironment.IconRenderObject, base.MachineEnvironment.AnimIconRenderObject, base.MachineEnvironment.IconModel, base.MachineEnvironment.ReelConfig, base.MachineEnvironment.IconEnumerator, (uint)_brakingOffset, base.FixFirstLineShift);
		}
	}
}
