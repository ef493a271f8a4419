/*
 * Reel engine that swaps the standard braking calculation for BrakingOffsetCalculationSystem. It
 * sets the system's offset to one less than the stacked-icon length, so stacked icons land shifted
 * by that many symbols.
 */
using TelmeRia.Core;
using Monosyne;
using ReelsEngine;
using ReelsEngine.Components;
using ReelsEngine.ReelsSceneObjects;

namespace TelmeRia.Slot.Slot.Slot77
{
	internal class BrakingOffsetReelEngine : ReelEngine
	{
		private readonly uint _stackedIconsLength;

		private BrakingOffsetCalculationSystem _customBrakingOffsetCalculationSystem;

		public BrakingOffsetReelEngine(Game game, IReelsIconsObject iconRenderObject, IReelsIconsObject animIconRenderObject, IIconModel iconModel, IReelsConfig config, IIconEnumerator iconEnumerator, uint stackedIconsLength, bool fixFirstLineShift)
			: base(game, iconRenderObject, animIconRenderObject, iconModel, config, iconEnumerator, fixFirstLineShift)
		{
			_stackedIconsLength = stackedIconsLength;
		}

		public override ReelEngine Initialize()
		{
			base.Initialize();
			// Relies on CreateSystems having assigned the custom system during base
			// initialisation. A length of 3 gives an offset of 2.
			_customBrakingOffsetCalculationSystem.BrakingOffset = _stackedIconsLength - 1;
			return this;
		}

		protected override void CreateSystems()
		{
			base.CreateSystems();
			// The base braking system is unregistered, and the replacement takes its update order,
			// so braking runs at the same point in the frame.
			BrakingCalculationSystem.Unregister();
			_customBrakingOffsetCalculationSystem = new BrakingOffsetCalculationSystem(base.EntitiesEngine, base.InternalConfig, base.IconEnumerator);
			_customBrakingOffsetCalculationSystem.UpdateOrder = BrakingCalculationSystem.UpdateOrder;
			_customBrakingOffsetCalculationSystem.Register();
		}
	}
}
