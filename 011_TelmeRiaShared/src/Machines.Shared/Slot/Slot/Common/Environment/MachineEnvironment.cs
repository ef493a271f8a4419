/*
 * Gathers the slot's shared services and scene nodes into one object that components read from.
 * The constructor copies references out of the LoadContext into read-only fields, but takes the
 * spin facade, UI control factory and game config from its own parameters. It then registers
 * itself as context.GameEnvironment, so later readers of the context get this instance. Footer and
 * BetManager are the only writable fields and are not set here, so they stay null until other code
 * assigns them.
 */
using System.Threading;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot;
using TelmeRia.Slot.Footer;
using TelmeRia.Shared.Managers;
using Monosyne;
using Monosyne.Scene.V3;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using Slots.Common.Machines;
using Slots.Common.Machines.Resources;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.ReplaceWithCommonClasses;
using TelmeRia.Shared.Slot.Common.Environment;
using TelmeRia.Slot.Common.Infra;

namespace TelmeRia.Shared.Slot.EnvironmentComponents
{
    /// <summary>
    /// content of what was MachineEnvironment for the first version.
    /// </summary>
    [System.Obsolete("Don't use this class, inject needed interfaces")]
    public class MachineEnvironment : GameEnvironment
    {
        public readonly ContainerNode GameScene;
        public readonly BaseReelsGame ReelsGame;
        public readonly IGraphicsSlotParams SlotParams;
        public readonly ResponseWrapper ResponseWrapper;
        public readonly IResourceFactory ResourceFactory;
        public readonly ContainerNode SlotScene;
        public readonly LoadContext.ScatterGameRequestAsync DoScatterRequestAsync;
        public readonly ISpinFacade SpinFacade;
        public readonly ISlotRequestFacade SlotRequestFacade;
        public readonly GameInfo GameInfo;
        public readonly CancellationTokenSource CancellationTokenSource;
        public readonly AlwaysUpdateNode Tickable;
        public readonly ContainerNode SoundsScene;
        public readonly SlotStateProvider SlotState;
        public SpinStopFooter Footer;
        public readonly IGameConfig GameConfig;
        public readonly IEventAggregator EventAggregator;
        public readonly Monosyne.Game SlotsGame;
        public readonly ISlotUiControlFactory SlotUiControlFactory;
        public GameFeatureManager BetManager;

        /// <summary>
        /// context.SlotParams must be non-null and carry a ResourceConvention, because
        /// AnimationName is read from it during construction and a missing value throws
        /// NullReferenceException.
        /// </summary>
        public MachineEnvironment(LoadContext context, ResponseConverter respConverter, ISpinFacade spinFacade, ISlotUiControlFactory slotUiControlFactory, IGameConfig gameConfig) : base(context.Game, respConverter)
        {
            SlotsGame = context.Game;
            GameScene = context.GameScene;
            ReelsGame = context.ReelsGame;
            SlotParams = context.SlotParams;
            ResponseWrapper = context.ResponseWrapper;
            ResourceFactory = context.ResourceFactory;
            SlotScene = context.Scene;
            DoScatterRequestAsync = context.DoScatterRequestAsync;
            SlotRequestFacade = context.SlotRequestFacade;
            // The spin facade comes from the parameter, while the request facade on the line above
            // comes from the context.
            SpinFacade = spinFacade;
            GameInfo = context.GameInfo;
            CancellationTokenSource = context.CancellationTokenSource;
            Tickable = context.Tickable;
            SoundsScene = context.SoundsScene;
            SlotState = context.SlotState;
            AnimationName = SlotParams.ResourceConvention.AnimationName;
            GameConfig = gameConfig;
            EventAggregator = context.EventAggregator;

            // Registers this instance on the context, replacing whatever GameEnvironment held
            // before. SlotUiControlFactory is assigned only after this line.
            context.GameEnvironment = this;

            SlotUiControlFactory = slotUiControlFactory;
        }

    }
}
