/*
 * Switches one reel engine in a multi-engine set on and off and writes the server's view reels
 * into that engine's stopped entities, so the animation engine shows the same symbols as the
 * result. Initialize must run before anything else, because it caches the engine list and the
 * drawable component index that every other member uses. Run turns the animation engine on for a
 * qualifying win. When a respin sequence has just ended, Run also copies the final symbols into
 * the regular engine. The Enable and Disable actions apply the same availability check, so they
 * can be placed in action sequences.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Shared.Slot.MultiEngine;
using Monosyne.Actions.Interval;
using ReelsEngine.Components;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Slots.Common.API.Model.Machine;
using Monosyne.Actions;
using Monosyne.Entities;
using System.Linq;

namespace TelmeRia.Shared.Slot.Components.AnimMultiReelEngine
{
    public class AnimMultiReelEngineComponent : SlotComponent, IRunnerComponent, IAnimMultiReelEngine
    {
        /// <summary>
        /// Position in ReelEngines of the engine that is toggled; it defaults to 4, so the
        /// multi-engine set needs at least five engines.
        /// </summary>
        protected readonly int AnimEngineIndex;
        private readonly int _regularEngineIndex;
        protected ReadOnlyCollection<TelmeRia.Core.ReelEngine> ReelEngines;
        private Index _drawIndex;

        public AnimMultiReelEngineComponent(int animEngineIndex = 4, int regularEngineIndex = 0)
        {
            AnimEngineIndex = animEngineIndex;
            _regularEngineIndex = regularEngineIndex;
        }

        public override void Initialize()
        {
            base.Initialize();
            MultiEngineMachineEnvironment machineEnvironment = (MultiEngineMachineEnvironment)MachineEnvironment;
            // Component index used to write a symbol id onto an entity; it is resolved once here
            // and reused for every cell.
            _drawIndex = MachineEnvironment.ReelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
            ReelEngines = machineEnvironment.MultiReelEngines.ReelEngines;
        }

        public virtual AbstractIntervalAction DisableAnimEngine => new FuncIntervalAction(() =>
        {
            if (IsAvailable)
            {
                SetActiveAnimEngine(false);
            }

        });

        public AbstractIntervalAction EnableAnimEngine => new FuncIntervalAction(() =>
        {
            if(IsAvailable)
            {
                SetActiveAnimEngine(true);
            }
        });

        /// <summary>
        /// True only when the spin result has at least one win line with a positive lineId or the
        /// scatter flag, and reSpinCount is zero. A missing spin result or a missing winLines list
        /// gives false. A single line with lineId 0 and no scatter flag does not count.
        /// </summary>
        protected virtual bool IsAvailable
        {
            get
            {
                var spinResult = MachineEnvironment.ResponseWrapper.SpinResult;
                if (spinResult?.winLines != null)
                {
                    if (spinResult.winLines.Any(line => line.lineId > 0 ||  line.scatter))
                    {
                        return spinResult.reSpinCount == 0;
                    }
                }
                return false;
            }
        }

        public virtual void Run(Core.Awaiter<bool> awaiter)
        {
            SpinResponse stop = GameStateMachine.Stop.CurrentResponse;
            SpinResponse previuose = GameStateMachine.Stop.PreviousResponse;
            if (IsAvailable)
            {
                SetViewReels(ReelEngines[AnimEngineIndex], stop.ViewReels);
                SetActiveAnimEngine(true);
            }
            // A previous response still in respin and a current one at zero means the respin run
            // just finished, so the regular engine receives the final view reels.
            if (previuose.ReSpinCount > 0 && stop.ReSpinCount == 0)
            {
                SetViewReels(ReelEngines[_regularEngineIndex], stop.ViewReels);
            }
        }

        /// <summary>
        /// The first index of viewReels is passed as the first argument of GetStopedEntity and the
        /// inner index as the second. For [[3,5,7]], entity (0,1) gets drawable value 5. Cells with
        /// no stopped entity are skipped by the null-conditional.
        /// </summary>
        protected virtual void SetViewReels(TelmeRia.Core.ReelEngine engine, List<List<int>> viewReels)
        {
            for (int i = 0; i < viewReels.Count; i++)
            {
                for (int j = 0; j < viewReels[i].Count; j++)
                {
                    engine.GetStopedEntity(i, j)?.Set(_drawIndex, viewReels[i][j]);
                }
            }
        }
        protected void SetActiveAnimEngine(bool enable) => ReelEngines[AnimEngineIndex].Active = enable;
    }
}
