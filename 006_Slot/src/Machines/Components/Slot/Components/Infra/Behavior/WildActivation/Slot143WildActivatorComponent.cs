/*
 * Builds one wild activator per reel engine in the multi-engine environment and publishes them as
 * a read-only list. For each engine it finds that engine's animation icon holder. For each
 * configured wild reel it loads _maxWildsPerReel wild objects and offsets them to the reel's
 * column. Reels that are not listed stay null in the wilds array, which the activator treats as
 * having no wilds.
 */
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using Monosyne;
using Monosyne.Scene.V3;
using ReelsEngine;
using Slots.Common;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace TelmeRia.Slot.Slot.Slot143
{
    /// <summary>
    /// Wild activator component for slot143 machine
    /// </summary>
    internal class Slot143WildActivatorComponent : MultiEngineCommonWildActivatorComponent
    {
        public Slot143WildActivatorComponent(int slotColumns, IEnumerable<IconDescr> wildIndexes, IDispatcher dispatcher,
            int maxWildsPerReel = 2, List<int> wildReelsIndexes = null)
            : base(
                slotColumns, wildIndexes, dispatcher, maxWildsPerReel,
                wildReelsIndexes, new MultiEngineResourceNameConvention())
        {
        }

        public override void ProcessEnvironment()
        {
            var env = (MultiEngineMachineEnvironment) MachineEnvironment;
            var list = new List<IReelAnimationActivator>();

            // The list index matches the engine index, which also selects that engine's icon
            // holder by name.
            for (int i = 0; i < env.MultiReelEngines.ReelEngines.Count; i++)
            {
                var engine = env.MultiReelEngines.ReelEngines[i];
                var activator = CreateWildActivator(_scene, engine, i);
                activator.Engine = engine;
                list.Add(activator);
            }

            env.MultiEngineWildActivators = new ReadOnlyCollection<IReelAnimationActivator>(list);
        }

        private IReelAnimationActivator CreateWildActivator(ContainerNode scene, ReelEngine engine, int engineIndex)
        {
            // Sized by the column count, so reel indexes from _wildReels must be below
            // _slotColumns.
            var wilds = new ControlNode[_slotColumns][];

            // Cast requires every engine here to be a Slot143ReelEngine; each entry supplies the
            // id used in the wild resource name.
            var sceneColumnsCount = ((Slot143ReelEngine) engine).ReelsColumnsHeight;

            var animIconHolder = scene.BfSearch<ContainerNode>(string.Format(_resourceConvention.AnimIconHolderName, engineIndex));
            for (int j = 0; j < _wildReels.Count; j++)
            {
                int reelIndex = _wildReels[j];
                // The per-column id is taken by position in _wildReels (j), not by reel index.
                int slotId = sceneColumnsCount[j];
                var wildsPerReel = new List<ControlNode>();
                for (var i = 0; i < _maxWildsPerReel; i++)
                {
                    var wild = _resourceFactory.Load<AbstractNode>(string.Format("slot/wild_{0}.object", slotId)) as ControlNode;
                    // The absolute spot is the icon node position plus one symbol width per reel;
                    // for example, (100, 50) with width 150 on reel 2 gives (400, 50).
                    wild.TransformModel.Position = engine.IconRenderObject.Node.TransformModel.Position +
                                                   new Vector2D(engine.ReelConfig.SymbolSize.X * reelIndex, 0);
                    // The offset moves into Origin as its negation and Position is reset to zero,
                    // leaving Position for the activator to set the row Y.
                    wild.TransformModel.Origin = new Vector2D(-wild.TransformModel.Position.X, -wild.TransformModel.Position.Y);
                    wild.TransformModel.Position = Vector2D.Zero;
                    wildsPerReel.Add(wild);
                    animIconHolder.AddChild(wild);
                }

                wilds[reelIndex] = wildsPerReel.ToArray();
            }

            return CreateWildActivator(wilds, animIconHolder, engine, new WildNameConvention());
        }

        private IReelAnimationActivator CreateWildActivator(ControlNode[][] wilds,
            ContainerNode animIconHolder, ReelEngine engine, IReelAnimationNameConvention nameConvention = null)
        {
            return new Slot143WildActivator(
                wilds, engine.ReelConfig.SymbolSize, animIconHolder,
                _wildIndexes, nameConvention, MachineEnvironment.SlotState);
        }
    }
}
