/*
 * Creates one ReelEngine per engine from per-index environment lists and publishes them.
 * ProcessEnvironment copies reel configs and icon enumerators from the slot params into the
 * environment. It builds each engine from the render objects, icon model, config and enumerator at
 * the same index, then stores the engines in MultiReelEngines and clears the single ReelEngine.
 * Each engine's ActiveChanged event toggles the visibility of that engine's icon and animated-icon
 * nodes, and the initial active flags come from the response holder.
 */
using System.Collections.ObjectModel;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using Monosyne.Components;

namespace TelmeRia.Shared.Slot.MultiEngine
{
    internal class MultiEngineReelEngineComponent : ReelEngineComponent<ReelEngine>
    {
        public ReadOnlyCollection<ReelEngine> ReelEngines { get; protected set; }

        protected GameComponent[] _animRenderObjects;
        protected GameComponent[] _iconsRenderObjects;

        public MultiEngineReelEngineComponent(bool fixFirstLineShift = false) : base(fixFirstLineShift)
        {
        }

        public override void ProcessEnvironment()
        {
            var env = (MultiEngineMachineEnvironment) MachineEnvironment;

            var slotConfig = env.MultiSlotParams;
            var engineCount = env.EnginesCount;

            env.MultiReelsConfigs = slotConfig.MultiReelConfigs;
            env.MultIconEnumerators = slotConfig.MultiIconEnumerators;
            _animRenderObjects = new GameComponent[engineCount];
            _iconsRenderObjects = new GameComponent[engineCount];
            var reelEngines = new ReelEngine[engineCount];
            for (var i = 0; i < engineCount; i++)
            {
                // The loop variable is copied so each handler keeps its own index; a lambda
                // capturing i directly would see engineCount after the loop.
                var engIndex = i;
                _animRenderObjects[engIndex] = env.MultiAnimIconRenderObjects[engIndex].Node;
                _iconsRenderObjects[engIndex] = env.MultiIconRenderObjects[engIndex].Node;
                var engine = CreateReelEngine(engIndex, env);

                reelEngines[i] = engine;
                engine.ActiveChanged += (updateable) => { ActiveChanged(engIndex); };
            }

            ReelEngines = new ReadOnlyCollection<ReelEngine>(reelEngines);
            env.MultiReelEngines = new MultiReelEngines(reelEngines);
            // The single-engine slot is cleared; MultiEngineWithConfigDefaultReelEngineComponent
            // can later point it at one of these engines.
            MachineEnvironment.ReelEngine = null;

            UpdateEnginesActiveState(env.MultiResponseHolder);
        }

        /// <summary>
        /// IsActiveEngines needs an entry for every engine index, e.g. two engines read
        /// IsActiveEngines[0] and IsActiveEngines[1].
        /// </summary>
        protected void UpdateEnginesActiveState(MultiEngineResponseHolder multiEngineResponseHolder)
        {
            for (var i = 0; i < ReelEngines.Count; i++)
            {
                ReelEngines[i].Active = multiEngineResponseHolder.IsActiveEngines[i];
            }
        }

        protected virtual void ActiveChanged(int index)
        {
            Utils.SetVisibility(_animRenderObjects[index], ReelEngines[index].Active);
            Utils.SetVisibility(_iconsRenderObjects[index], ReelEngines[index].Active);
        }

        /// <summary>
        /// Virtual so a subclass can build a different engine type; the object returned is whatever
        /// Initialize returns.
        /// </summary>
        protected virtual ReelEngine CreateReelEngine(int index, MultiEngineMachineEnvironment environment)
        {
            return new ReelEngine(
                    environment.Game,
                    environment.MultiIconRenderObjects[index],
                    environment.MultiAnimIconRenderObjects[index],
                    environment.MultiIconModels[index],
                    environment.MultiReelsConfigs[index],
                    environment.MultIconEnumerators[index],
                    FixFirstLineShift)
                .Initialize();
        }
    }
}
