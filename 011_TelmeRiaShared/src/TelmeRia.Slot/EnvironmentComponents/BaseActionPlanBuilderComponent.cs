/*
 * Creates the action plan builder by reflection. Load keeps the slot params, so it must run before
 * ProcessEnvironment, which passes nine environment values to TBuilder's constructor. The new
 * builder is stored in MachineEnvironment.AbstractActionPlanBuilder. The non-generic subclass
 * fixes TBuilder to BaseActionPlanBuilder.
 */
using System;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using Monosyne.Actions.Interval;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.Icons;
using ReelsEngine.ReelsSceneObjects;
using Monosyne.Utils;
using ReelsEngine.Messages;

namespace TelmeRia.Slot.EnvironmentComponents
{
    public class BaseActionPlanBuilderComponent<TBuilder> : EnvironmentComponent where TBuilder : BaseActionPlanBuilder
    {
        protected IGraphicsSlotParams _graphicsSlotParams;
        public override void Load(LoadContext context)
        {
            _graphicsSlotParams = context.SlotParams;
        }

        public override void ProcessEnvironment()
        {
            Type builderType = typeof(TBuilder);
            if (builderType != null)
            {
                // The order must match a TBuilder constructor. Activator.CreateInstance picks the
                // constructor from these argument types and throws when none fits, so a builder
                // with a different signature fails here.
                object[] args = { MachineEnvironment.ReelEngine, MachineEnvironment.LineModel, MachineEnvironment.LineRenderObject, MachineEnvironment.AnimationName,
                    MachineEnvironment.AnticipatorActivator, MachineEnvironment.WildActivator, MachineEnvironment.FeatureActivator, _graphicsSlotParams.WildIcons, _graphicsSlotParams.WildEnumerator };
                MachineEnvironment.AbstractActionPlanBuilder = (Activator.CreateInstance(builderType, args) as TBuilder);
            }
        }
    }

    public class BaseActionPlanBuilderComponent : BaseActionPlanBuilderComponent<BaseActionPlanBuilder>
    { }
}
