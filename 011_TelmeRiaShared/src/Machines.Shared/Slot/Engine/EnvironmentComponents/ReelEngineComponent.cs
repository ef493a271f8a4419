/*
 * Builds the reel engine for a machine and stores it in MachineEnvironment.ReelEngine during
 * environment processing. The abstract base captures Game in Load, and ProcessEnvironment later
 * calls the subclass's CreateEngine followed by Initialize, so Load must run first or the engine
 * receives a null Game. The generic variant constructs any ReelEngine type by reflection from the
 * environment's icon, reel and render settings. The rhombus variant constructs
 * RhombusSlotReelEngine directly, adding per-reel heights and an offset calculator.
 */
using Monosyne;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.SlotCommon;
using System;
using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.EnvironmentComponents
{
    abstract class ReelEngineComponentBase : TelmeRia.Slot.EnvironmentComponents.EnvironmentComponent
    {
        /// <summary>
        /// Stays null until Load runs and is passed unchanged into every engine constructor.
        /// </summary>
        protected Game Game = null;
        protected bool FixFirstLineShift = false;

        public abstract ReelEngine CreateEngine();

        protected ReelEngineComponentBase(bool fixFirstLineShift = false)
        {
            FixFirstLineShift = fixFirstLineShift;
        }

        public override void Load(LoadContext context)
        {
            base.Load(context);
            Game = context.Game;
        }

        public override void ProcessEnvironment()
        {
            // The value Initialize returns is what gets stored, not the freshly constructed engine
            // itself. The environment fields used by CreateEngine are read at this moment, not at
            // construction.
            MachineEnvironment.ReelEngine = CreateEngine().Initialize();
        }
    }

    class ReelEngineComponent<TReelEngine> : ReelEngineComponentBase where TReelEngine : ReelEngine
    {
        public ReelEngineComponent(bool fixFirstLineShift = false) : base(fixFirstLineShift)
        {
        }

        public override ReelEngine CreateEngine()
        {
            // Activator.CreateInstance needs TReelEngine to have a public constructor taking these
            // seven arguments in this order. If no such constructor exists, the failure shows up
            // only at runtime as a MissingMethodException.
            return (TReelEngine)Activator.CreateInstance(typeof(TReelEngine),
                Game,
                this.MachineEnvironment.IconRenderObject,
                this.MachineEnvironment.AnimIconRenderObject,
                this.MachineEnvironment.IconModel,
                this.MachineEnvironment.ReelConfig,
                this.MachineEnvironment.IconEnumerator, 
                FixFirstLineShift);
        }
    }

    /// <summary>
    /// Shorthand for the generic component with the base ReelEngine type itself.
    /// </summary>
    class ReelEngineComponent : ReelEngineComponent<ReelEngine>
    {
        public ReelEngineComponent(bool fixFirstLineShift = false) : base(fixFirstLineShift)
        {
        }
    }

    class RhombusReelEngineComponent : ReelEngineComponentBase
    {
        readonly IReadOnlyList<int> _reelsHeight;
        readonly IRhombusReelEngineOffsetCalculator _offsetCalculator;

        /// <summary>
        /// Defaults fixFirstLineShift to true, whereas the other components default it to false.
        /// </summary>
        public RhombusReelEngineComponent(IReadOnlyList<int> reelsHeight, IRhombusReelEngineOffsetCalculator offsetCalculator, bool fixFirstLineShift = true) : base(fixFirstLineShift)
        {
            _reelsHeight = reelsHeight;
            _offsetCalculator = offsetCalculator;
        }

         public override ReelEngine CreateEngine()
         {
             return new RhombusSlotReelEngine(Game,
                 MachineEnvironment.IconRenderObject,
                 MachineEnvironment.AnimIconRenderObject,
                 this.MachineEnvironment.IconModel,
                 this.MachineEnvironment.ReelConfig,
                 this.MachineEnvironment.IconEnumerator,
                 _reelsHeight,
                 _offsetCalculator,
                 FixFirstLineShift);
         }
    }
}
