/*
 * Works out, once per stop, how each reel's icon entities brake and where they land, shifted by a
 * whole number of symbols given by BrakingOffset. The constructor integrates each reel's stop
 * easing once into _integratedDest. Each Update handles every entity that has both braking info
 * and a reel index. It finds a time scale for the easing so the braked distance matches the
 * distance left. It then attaches the braking interpolation, landing position and final icon
 * index, and removes the braking info. The per-reel time cache is reset after any non-empty batch,
 * so the next stop is computed fresh.
 */
using System;
using Monosyne;
using Monosyne.Entities;
using Monosyne.Utils;
using ReelsEngine;
using ReelsEngine.Components;
using static ReelsEngine.Components.ComponentNames;
using Index = Monosyne.Entities.Index;

namespace TelmeRia.Slot.Slot.Slot77
{
	internal class BrakingOffsetCalculationSystem : AbstractSystem
	{
		private readonly Index _reelIndex;

		private readonly Index _brakingInfoIndex;

		private readonly Index _enumerationIndex;

		private readonly InternalReelsConfig _config;

		private readonly IIconEnumerator _iconEnumerator;

		private readonly IntegrationHelper _integrationHelper;

		private readonly IArrayHolder<Entity> _stoppable;

		/// <summary>
		/// Per-reel result of integrating the stop easing with unit duration and unit start
		/// velocity, computed once in the constructor.
		/// </summary>
		private readonly float[] _integratedDest;

		private const float INTEGRATION_PRECISION = 0.0001f;

		/// <summary>
		/// Per-reel time scale for the current batch; zero or less means not yet computed, so only
		/// the first entity of each reel computes it.
		/// </summary>
		private float[] _integratedTime;

		public uint BrakingOffset { get; set; }

		public BrakingOffsetCalculationSystem(Engine engine, InternalReelsConfig config, IIconEnumerator iconEnumerator)
			: base(engine)
		{
			_config = config;
			_iconEnumerator = iconEnumerator;
			_integrationHelper = new IntegrationHelper();
			_integratedTime = new float[config.ReelCount];
			_integratedDest = new float[config.ReelCount];
			for (int i = 0; i < config.ReelCount; i++)
			{
				VelocityInterpolation timeFunction = new VelocityInterpolation().WithParameters(1f, Vector2D.One, Vector2D.Zero, Vector2D.LinearInterpolation).WithTimeFunction(config.GetStopEasing(i));
				_integratedDest[i] = _integrationHelper.Integrate(timeFunction, 0.0001f);
			}
			_reelIndex = engine.GetComponentIndex(ReelIndex);
			_brakingInfoIndex = engine.GetComponentIndex(ComponentNames.BrakingCalculationInfo);
			_enumerationIndex = engine.GetComponentIndex(ComponentNames.EnumerationIndex);
			Filter filter = engine.GetFilterByIndex(_brakingInfoIndex, _reelIndex);
			_stoppable = engine.GetEntities(filter);
		}

		public override void Update(GameTime time)
		{
			Entity[] entities = _stoppable.Array;
			foreach (Entity entity in entities)
			{
				int reelIndex = entity.Get<int>(_reelIndex);
				uint iconIndex = entity.Get<uint>(_enumerationIndex);
				BrakingCalculationInfo brakingCalculationInfo = entity.Get<BrakingCalculationInfo>(_brakingInfoIndex);
				if (_integratedTime[reelIndex] <= 0f)
				{
					// Distance from the symbol boundary, shifted by BrakingOffset whole symbols,
					// plus the info offset. With symbol height 100, Y 250, offset 0: BrakingOffset
					// 0 gives 250-200=50, and BrakingOffset 2 gives 250-400=-150.
					float offsetInSymbol = brakingCalculationInfo.Position.Y - (float)Math.Floor((double)(brakingCalculationInfo.Position.Y / _config.SymbolSize.Y + (float)BrakingOffset)) * _config.SymbolSize.Y + brakingCalculationInfo.Offset.Y;
					// Distance left divided by speed. With slot height 300, symbol 100,
					// offsetInSymbol 50 and velocity 1000, this is (400-50)/1000=0.35.
					float brakingTime = new Vector2D(0f, _config.SlotSize.Y + _config.SymbolSize.Y - (float)Math.Sign(brakingCalculationInfo.Velocity.Y) * offsetInSymbol).Y / Math.Abs(brakingCalculationInfo.Velocity.Y);
					// First guess at the scale, from the unit-duration integral; the integral is
					// then taken again with the step 1/scale and the scale is corrected.
					_integratedTime[reelIndex] = brakingTime / _integratedDest[reelIndex];
					VelocityInterpolation timeFunction = new VelocityInterpolation().WithParameters(1f, Vector2D.One, Vector2D.Zero, Vector2D.LinearInterpolation).WithTimeFunction(_config.GetStopEasing(reelIndex));
					float integratedDistance = _integrationHelper.Integrate(timeFunction, 1f / _integratedTime[reelIndex]);
					_integratedTime[reelIndex] = brakingTime / integratedDistance;
				}
				VelocityInterpolation velocityInterpolation = new VelocityInterpolation().WithParameters(_integratedTime[reelIndex], new Vector2D(0f, brakingCalculationInfo.Velocity.Y), Vector2D.Zero, Vector2D.LinearInterpolation).WithTimeFunction(_config.GetStopEasing(reelIndex));
				// Row the entity brakes into; a negative value means it sits above row 0, so no
				// win index is mapped for it.
				int positionInReel = (int)Math.Floor((double)(brakingCalculationInfo.Position.Y / _config.SymbolSize.Y));
				if (positionInReel >= 0)
				{
					_iconEnumerator.SetMappedWinIndex(reelIndex, positionInReel, iconIndex + BrakingOffset + (uint)(_config.LineCount * Math.Sign(brakingCalculationInfo.Velocity.Y)));
				}
				Vector2D finalPosition = new Vector2D(brakingCalculationInfo.Position.X, (float)positionInReel * _config.SymbolSize.Y - brakingCalculationInfo.Offset.Y);
				uint finalEnumerationIndex = iconIndex + BrakingOffset + (uint)(_config.LineCount * Math.Sign(brakingCalculationInfo.Velocity.Y));
				entity.AddComponent(CalculationReadyFlag, true);
				entity.AddComponent(PositionInReel, positionInReel);
				entity.AddComponent(BrakingInterpolate, velocityInterpolation);
				entity.AddComponent(FinalPosition, finalPosition);
				entity.AddComponent(FinalEnumerationIndex, finalEnumerationIndex);
				// Removing this component means the entity no longer matches the filter built from
				// it, so it is handled only once.
				entity.RemoveComponent(ComponentNames.BrakingCalculationInfo);
			}
			if (entities.Length != 0)
			{
				// Clears the cached scales only after real work, so the next stop of each reel
				// recomputes them.
				_integratedTime = new float[_config.ReelCount];
			}
		}
	}
}
