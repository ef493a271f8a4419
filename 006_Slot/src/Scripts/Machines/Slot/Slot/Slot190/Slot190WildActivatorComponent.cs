/*
 * Sets up the inherited wild activator on the regular engine rather than the default one. It
 * points SlotParams and ReelConfig at that engine's entries and adds a new IconsNode under the
 * animated-icon holder. It then stores the activator on the multi-engine environment.
 */
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Slot.Slot101.Wilds;
using IconsNode = TelmeRia.Core.ReelsSceneObjects.IconsNode;

namespace TelmeRia.Slot.Slot.Slot190
{
    using TelmeRia.Core.BaseGame;
    using TelmeRia.Shared.Slot.MultiEngine;
    using TelmeRia.Slot.SlotCommon;
    using Monosyne.Scene.V3;

    internal class Slot190WildActivatorComponent : Slot101WildActivatorComponent
    {
        private readonly int _regularEngineIndex;
        private readonly int _wilIconId;

        public Slot190WildActivatorComponent(int wilIconId, int regularEngineIndex = 0)
        {
            _wilIconId = wilIconId;
            _regularEngineIndex = regularEngineIndex;
        }

        public override void ProcessEnvironment()
        {
            var mme = (MultiEngineMachineEnvironment) MachineEnvironment;
            
            // Replaces the inherited parameters with the regular engine's entries before the
            // activator is built.
            SlotParams = mme.MultiSlotParams.Params[_regularEngineIndex];
            ReelConfig = mme.MultiReelEngines.ReelEngines[_regularEngineIndex].ReelConfig;
            
            // The holder name always comes from engine 0's resource convention formatted with 0,
            // whatever _regularEngineIndex is.
            var slotNode = SlotScene.FindById<ContainerNode>(string.Format(
                mme.MultiSlotParams.Params[0].ResourceConvention.AnimIconHolderName, 0));

            var iconsNode = new IconsNode(SlotScene.Game);
            slotNode.AddChild(iconsNode);

            WildActivator =
                new Slot101WildActivator(mme.MultiReelEngines.ReelEngines[_regularEngineIndex], iconsNode, _wilIconId);
            
            // Published on the environment so other components can reach the same activator.
            mme.WildActivator = WildActivator;
        }
    }
}
