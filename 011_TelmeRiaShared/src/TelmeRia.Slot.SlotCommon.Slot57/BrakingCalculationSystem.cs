/*
 * Works out once per entity how each reel symbol entity brakes onto its target line. The
 * constructor integrates a one-time-unit braking curve for each reel. Update turns each entity's
 * remaining distance and speed into a braking duration and builds the matching velocity
 * interpolation and final position. It attaches these with ready flags, then removes
 * BrakingCalculationInfo so the entity no longer matches the filter's component set.
 * integratedTime is per-reel scratch space reused across the loop.
 */
namespace TelmeRia.Slot.SlotCommon.Slot57
{
  using System;
  using Monosyne;
  using Monosyne.Entities;
  using Monosyne.Utils;
  using ReelsEngine;
  using ReelsEngine.Components;
  using EntityIndex = Monosyne.Entities.Index;

  class BrakingCalculationSystem : AbstractSystem
  {
    private EntityIndex brakingInfoIndex;
    private EntityIndex reelIndex;
    private EntityIndex enumerationIndex;

    private EntityIndex lineIndex;

    private Filter brakingInfoFilter;

    private IArrayHolder<Entity> stoppable;

    private readonly InternalReelsConfig config;

    private IIconEnumerator iconEnumerator;

    private IntegrationHelper integrationHelper;

    /// <summary>
    /// For each reel, this holds the integral of a one-time-unit ease from velocity 1 down to 0
    /// using that reel's stop easing. Dividing a plain dist / speed time by it gives the eased
    /// duration.
    /// </summary>
    private float[] integratedDest;

    private float[] integratedTime;

    public BrakingCalculationSystem(Engine engine, InternalReelsConfig config, IIconEnumerator iconEnumerator) : base(engine)
    {
      this.config = config;
      this.iconEnumerator = iconEnumerator;
      integrationHelper = new IntegrationHelper();
      integratedTime = new float[config.ReelCount];
      integratedDest = new float[config.ReelCount];
      const float precision = 1e-4f;
      for (int i = 0; i < config.ReelCount; i++)
      {
        const float time = 1.0f;
        VelocityInterpolation interpolation = new VelocityInterpolation()
          .WithParameters(time, Vector2D.One, Vector2D.Zero, Vector2D.LinearInterpolation)
          .WithTimeFunction(config.GetStopEasing(i));
        integratedDest[i] = integrationHelper.Integrate(interpolation, precision);
      }

      lineIndex = engine.GetComponentIndex(ComponentNames.LineIndex);
      brakingInfoIndex = engine.GetComponentIndex(ComponentNames.BrakingCalculationInfo);
      reelIndex = engine.GetComponentIndex(ComponentNames.ReelIndex);
      enumerationIndex = engine.GetComponentIndex(ComponentNames.EnumerationIndex);
      brakingInfoFilter = engine.GetFilterByIndex(new EntityIndex[] { brakingInfoIndex, reelIndex });
      stoppable = engine.GetEntities(brakingInfoFilter);
    }

    public override void Update(GameTime time)
    {
      foreach (Entity entity in stoppable.Array)
      {
        EntityIndex index = Engine.GetComponentIndex(ComponentNames.Position);
        entity.Get<Vector2D>(index);
        int reelInd = entity.Get<int>(reelIndex);

        BrakingCalculationInfo calcInfo = entity.Get<BrakingCalculationInfo>(brakingInfoIndex);
        float currentPosition = calcInfo.Position.Y - this.config.Offset.Y;
        float dist = entity.Get<int>(lineIndex) * this.config.SymbolSize.Y - currentPosition;
        float vely = Math.Abs(calcInfo.Velocity.Y);
        float time1 = new Vector2D(0, dist).Y / vely;
        // First estimate: an ease that covers k times a linear stop's distance must last time1 /
        // k. Example: dist 300, speed 20 and k 0.5 give time1 15 and an estimate of 30.
        integratedTime[reelInd] = time1 / integratedDest[reelInd];
        const float interpolationTime = 1.0f;
        var interpolation = new VelocityInterpolation()
                            .WithParameters(interpolationTime, Vector2D.One, Vector2D.Zero, Vector2D.LinearInterpolation)
                            .WithTimeFunction(config.GetStopEasing(reelInd));
        // Re-integrates the curve with 1 / estimate as the second argument, so the step matches
        // the estimated duration. The refined factor then gives the final duration.
        float integratedDest1 = integrationHelper.Integrate(interpolation, 1 / integratedTime[reelInd]);
        integratedTime[reelInd] = time1 / integratedDest1;

        VelocityInterpolation interpolationOfCalcInfo = new VelocityInterpolation()
          .WithParameters(integratedTime[reelInd], new Vector2D(0, calcInfo.Velocity.Y), Vector2D.Zero,
                          Vector2D.LinearInterpolation)
          .WithTimeFunction(config.GetStopEasing(reelInd));


        int ind = entity.Get<int>(lineIndex);
        uint enumerationInd = entity.Get<uint>(enumerationIndex);
        // A negative line index skips the win mapping, but all the components below are still
        // added.
        if (ind >= 0) {
          iconEnumerator.SetMappedWinIndex(reelInd, ind, enumerationInd + (uint) config.LineCount);
        }

        entity.AddComponent(ComponentNames.PositionInReel, ind);

        entity.AddComponent(ComponentNames.CalculationReadyFlag, true);
        // Holds the sign of the vertical velocity: -1, 0 or 1.
        entity.AddComponent(ComponentNames.RelocatedFlag, Math.Sign(calcInfo.Velocity.Y));
        entity.AddComponent(ComponentNames.BrakingInterpolate, interpolationOfCalcInfo);
        entity.AddComponent(ComponentNames.FinalPosition, new Vector2D(calcInfo.Position.X, ind * this.config.SymbolSize.Y));
        // Example: enumeration index 7 with LineCount 3 stores 10, the same value passed to
        // SetMappedWinIndex.
        entity.AddComponent(ComponentNames.FinalEnumerationIndex, enumerationInd + (uint) config.LineCount);
        entity.RemoveComponent(ComponentNames.BrakingCalculationInfo);
      }

      // Each duration was already passed into its interpolation as a float value, so replacing the
      // array after a non-empty pass leaves those interpolations unchanged.
      if (stoppable.Array.Length != 0) {
        integratedTime = new float[config.ReelCount];
      }
    }

  }
}
