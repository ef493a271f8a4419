/*
 * Runs the rising wild feature. A popup shows the wild count, then each rising wild in the current
 * spin response flies as a particle to its position, where a sticky wild is created or its
 * multiplier is changed. Slot332RisingWildControllerFacade drives the sequence and its cleanup,
 * Slot332RisingWildProcessor plays the flights one after another, and
 * Slot332RisingWildDataProvider reads the model and counter from the current response. The dim,
 * glow and sound controllers find their scene nodes lazily and switch them by posting state
 * machine events, so the scenes must be loaded before their first use.
 */
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Monosyne.Ext;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Slot.Actions.Win;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Scene;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Slots.Common;
using Slots.Common.BlockingAction;
using Slots.Common.Controllers;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.StagesBase;
using Slots.Common.Utils;
using TelmeRia.Slot.Slot.Slot332.Model;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot332.Configs;
using TelmeRia.Slot.Slot.Slot332.Model.RisingWild;
using TelmeRia.Slot.Slot.Slot332.StickyIcons;
using TelmeRia.Slot.Slot.Slot332.Wild.View;

namespace TelmeRia.Slot.Slot.Slot332.Wild.RisingWild
{
    [SceneResource("game332/slot/features/flying_particle.object", 0)]
    public class Slot332FlyingParticleUiControl : UiControl
    {
        private ContainerNode _node;

        public Slot332FlyingParticleUiControl(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The scene object is cast to ContainerNode and kept for FlyAsync, which therefore
            // needs the control to be initialized first.
            this._node = (ContainerNode)this._sceneObject;
        }

        /// <summary>
        /// Lowercases the position tag and uses it both as the state machine event and as the
        /// animation name, then waits that animation's duration minus 400 ms, so the caller moves
        /// on before the flight ends. For a 1200 ms animation the returned task finishes after 800
        /// ms.
        /// </summary>
        public Task FlyAsync(string position, CancellationToken token)
        {
            string text = position.ToLower();
            this._node.PostStateMachineEvent(text);
            return GameTimer.Wait((int)this._node.GetAnimation(text).DurationInMilliseconds - 400, base.FramePulse, token);
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
        }
    }

    /// <summary>
    /// Drives the reel_dim_animation node of the slot scene with "anim" and "hide" events.
    /// </summary>
    public class Slot332ReelDimAnimationController
    {
        /// <summary>
        /// node
        /// </summary>
        private Lazy<ControlNode> _node;

        public Slot332ReelDimAnimationController(ISlotSceneProvider sceneProvider)
        {
            // The node is looked up on the first Show or Hide call rather than here, so building
            // the controller does not need the slot scene.
            this._node = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>("reel_dim_animation"));
        }

        public void Show()
        {
            this._node.Value.PostStateMachineEvent("anim");
        }

        public void Hide()
        {
            this._node.Value.PostStateMachineEvent("hide");
        }
    }

    /// <summary>
    /// Same pattern as the dim controller, for the reel_glow_animation node.
    /// </summary>
    public class Slot332ReelGlowAnimationController
    {
        /// <summary>
        /// node
        /// </summary>
        private Lazy<ControlNode> _node;

        public Slot332ReelGlowAnimationController(ISlotSceneProvider sceneProvider)
        {
            this._node = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>("reel_glow_animation"));
        }

        public void Show()
        {
            this._node.Value.PostStateMachineEvent("anim");
        }

        public void Hide()
        {
            this._node.Value.PostStateMachineEvent("hide");
        }
    }

    /// <summary>
    /// Runs the whole rising wild sequence and afterwards restores sounds, icons, overlays and the
    /// main meter; ProcessAsync is its only entry point.
    /// </summary>
    public class Slot332RisingWildControllerFacade
    {
        /// <summary>
        /// Sound model is used to stop/start spin sound processing
        /// </summary>
        private readonly IReelSoundModel _reelSoundModel;

        /// <summary>
        /// Encapsulates the audio engine required for playing and stopping all feature sound related to wild processing.
        /// </summary>
        private readonly Slot332WildSoundController _soundController;

        /// <summary>
        /// Main meter controller
        /// </summary>
        private readonly Slot332RisingMainWildMeterController _meterController;

        /// <summary>
        /// Provides access to the rising wild data model.
        /// </summary>
        private readonly Slot332RisingWildDataProvider _dataProvider;

        /// <summary>
        /// Refresh action provider
        /// </summary>
        private readonly ISlotActionProvider _actionProvider;

        /// <summary>
        /// Provides the reel glow animation.
        /// </summary>
        private readonly Slot332ReelGlowAnimationController _glowAnimationController;

        /// <summary>
        /// Provides the reel dim animation.
        /// </summary>
        private readonly Slot332ReelDimAnimationController _animationController;

        /// <summary>
        /// Win animation action provider
        /// </summary>
        private readonly SlotIconsWinAnimationProvider _animationProvider;

        /// <summary>
        /// Represents the core mechanism for displaying and managing in-game popups.
        /// </summary>
        private readonly IMachineOpenPopupManager _popupManager;

        private readonly IFramePulse _framePulse;

        /// <summary>
        /// Sticky icons controller
        /// </summary>
        private readonly IStickyIconController _stickyIconController;

        /// <summary>
        /// Provides the default wild progress values.
        /// </summary>
        private readonly Slot332WildDataProvider _wildDataProvider;

        /// <summary>
        /// Processes the rising wilds.
        /// </summary>
        private readonly Slot332RisingWildProcessor _risingWildProcessor;

        public Slot332RisingWildControllerFacade(IReelSoundModel reelSoundModel, Slot332WildSoundController soundController, Slot332RisingMainWildMeterController meterController, Slot332RisingWildDataProvider dataProvider, ISlotActionProvider actionProvider, Slot332ReelGlowAnimationController glowAnimationController, Slot332ReelDimAnimationController animationController, SlotIconsWinAnimationProvider animationProvider, IMachineOpenPopupManager popupManager, IFramePulse framePulse, IStickyIconController stickyIconController, Slot332WildDataProvider wildDataProvider, Slot332RisingWildProcessor risingWildProcessor)
        {
            this._reelSoundModel = reelSoundModel;
            this._soundController = soundController;
            this._meterController = meterController;
            this._dataProvider = dataProvider;
            this._actionProvider = actionProvider;
            this._glowAnimationController = glowAnimationController;
            this._animationController = animationController;
            this._animationProvider = animationProvider;
            this._popupManager = popupManager;
            this._framePulse = framePulse;
            this._stickyIconController = stickyIconController;
            this._wildDataProvider = wildDataProvider;
            this._risingWildProcessor = risingWildProcessor;
        }

        public async Task ProcessAsync(CancellationToken token)
        {
            try
            {
                // Awaits the popup call before any visuals or sounds start; the popup gets the
                // counter as text, so 5 becomes "5".
                await this._popupManager.OpenPopupAsync<Slot332RisingWildPopupController, string, Unit>(this._dataProvider.GetCounter().CounterValue.ToString(), token, BlockingActionCommandType.ShowPopupExclusive, true, BlockingActionSource.SlotIcons);
                this._animationController.Show();
                this._glowAnimationController.Show();
                // The start-spin sound is stopped while the rising wild sound plays, and the
                // finally block starts it again.
                this._reelSoundModel.GetStartSpinSound().Stop();
                this._soundController.PlayRisingWild();
                await this._risingWildProcessor.ProcessAsync(token);
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                // Cleanup runs whether the sequence finished or was cancelled: the sounds are
                // switched back, the refresh action runs, sticky icons are removed, the win
                // animation action runs, the dim and glow are hidden and the main meter is reset.
                // Exceptions other than cancellation still pass through this block before they
                // propagate.
                this._soundController.StopRisingWild();
                this._reelSoundModel.GetStartSpinSound().Play();
                await this._framePulse.StartActionSafeAsync(this._actionProvider.GetAction(), token);
                this._stickyIconController.RemoveIcons();
                await this._framePulse.StartActionSafeAsync(this._animationProvider.GetAction(), token);
                this._animationController.Hide();
                this._glowAnimationController.Hide();
                // Resets the main meter, which the processor counted down during the flights, to
                // the default progress for the "main" key.
                this._meterController.SetWildCounter(this._wildDataProvider.GetDefaultProgressValue("main"));
            }
        }
    }

    /// <summary>
    /// Reads from the response provider's Current value on each call, so the results follow
    /// whichever response is current.
    /// </summary>
    public class Slot332RisingWildDataProvider
    {
        private readonly IResponseProvider<Slot332MaasSpinModel> _responseProvider;

        private readonly Slot332WildConfig _wildConfig;

        public Slot332RisingWildDataProvider(IResponseProvider<Slot332MaasSpinModel> responseProvider, Slot332WildConfig wildConfig)
        {
            this._responseProvider = responseProvider;
            this._wildConfig = wildConfig;
        }

        public Slot332RisingWildsModel GetModel()
        {
            return this._responseProvider.Current.RisingWildModel;
        }

        /// <summary>
        /// Builds a new counter object on every call, tagged with the multicolor wild id and
        /// holding the response's TotalWildCount.
        /// </summary>
        public Slot332WildCounter GetCounter()
        {
            int totalWildCount = this._responseProvider.Current.TotalWildCount;
            return new Slot332WildCounter
            {
                WildId = this._wildConfig.MulticolorWildId.ToString(),
                CounterValue = totalWildCount
            };
        }
    }

    /// <summary>
    /// Start and Stop carry no data; only their types tell them apart.
    /// </summary>
    public class Slot332RisingWildFeatureEvents
    {
        public class Start
        {
        }

        public class Stop
        {
        }
    }

    [SceneResource("game332/slot/popups/rising_wild/scene.object", (AsyncStates)1)]
    public class Slot332RisingWildPopup : PopupV3Layout<Unit>
    {
        private ControlNode _node;

        /// <summary>
        /// Text node with id wild_counter, assigned in InitializeComponents; SetCounter must not be
        /// called before then.
        /// </summary>
        protected BitmapTextNode _wild_counter;

        public Slot332RisingWildPopup(ContainerNode node)
            : base(node)
        {
        }

        public void SetCounter(string count)
        {
            this._wild_counter.TextRenderer.Text = count;
        }

        protected override void InitializeComponents()
        {
            this._wild_counter = this._sceneObject.FindById<BitmapTextNode>("wild_counter");
            base.InitializeComponents();
        }
    }

    /// <summary>
    /// Popup controller that takes the counter text as its first constructor argument, shows
    /// Slot332RisingWildPopup modally and completes when the show call returns.
    /// </summary>
    public class Slot332RisingWildPopupController : ControllerWithResultBase
    {
        private Slot332RisingWildPopup _popup;

        private readonly string _wildCounter;

        /// <summary>
        /// Represents a factory responsible for creating control objects specific to the current slot machine
        /// machines
        /// </summary>
        private readonly ISlotUiControlFactory _controlFactory;

        private readonly IStageHolder _stageHolder;

        public Slot332RisingWildPopupController(string wildCounter, ISlotUiControlFactory controlFactory, IStageHolder stageHolder)
        {
            this._wildCounter = wildCounter;
            this._controlFactory = controlFactory;
            this._stageHolder = stageHolder;
        }

        protected override async Task OnInitializeAsync()
        {
            try
            {
                this._popup = await this._controlFactory.CreateAndInitializeAsync<Slot332RisingWildPopup>(this._stageHolder.CurrentStage.StageCancellationToken, new object[0]);
                // SetCounter runs only after creation and initialization have finished, because
                // the text node is found during initialization; a cancelled creation leaves _popup
                // null, and OnStart then returns early.
                this._popup.SetCounter(this._wildCounter);
            }
            catch (OperationCanceledException) { }
        }

        protected override async void OnStart()
        {
            if (this._popup == null)
                return;
            await this._stageHolder.CurrentStage.Screen.ShowModalPopupV3Async(this._popup, this._stageHolder.CurrentStage.StageCancellationToken, null);
            this.Complete(Unit.Nothing);
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            this._popup?.Dispose();
        }
    }

    /// <summary>
    /// Plays one flight for each rising wild in the current response, counting the main meter down
    /// by one per wild and placing or changing a sticky wild after each flight.
    /// </summary>
    public class Slot332RisingWildProcessor
    {
        private readonly IResponseProvider<Slot332MaasSpinModel> _responseProvider;

        private readonly Slot332RisingMainWildMeterController _meterController;

        private readonly Slot332WildConfig _wildConfig;

        /// <summary>
        /// Encapsulates the audio engine required for playing and stopping all feature sound related to wild processing.
        /// </summary>
        private readonly Slot332WildSoundController _soundController;

        private readonly ISlotUiControlFactory _uiControlFactory;

        /// <summary>
        /// Current icons controller
        /// </summary>
        private readonly IStickyIconController _stickyIconController;

        private readonly Slot332RisingWildDataProvider _dataProvider;

        /// <summary>
        /// Parent node for the flying particles, looked up lazily by the id fly_holder.
        /// </summary>
        private readonly Lazy<ControlNode> _holder;

        public Slot332RisingWildProcessor(IResponseProvider<Slot332MaasSpinModel> responseProvider, Slot332RisingMainWildMeterController meterController, Slot332WildConfig wildConfig, ISlotSceneProvider sceneProvider, Slot332WildSoundController soundController, ISlotUiControlFactory uiControlFactory, IStickyIconController stickyIconController, Slot332RisingWildDataProvider dataProvider)
        {
            this._responseProvider = responseProvider;
            this._meterController = meterController;
            this._wildConfig = wildConfig;
            this._soundController = soundController;
            this._uiControlFactory = uiControlFactory;
            this._stickyIconController = stickyIconController;
            this._dataProvider = dataProvider;
            this._holder = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>("fly_holder"));
        }

        public async Task ProcessAsync(CancellationToken token)
        {
            Slot332RisingWildsModel model = this._dataProvider.GetModel();
            // The counter decremented below is the one returned by Copy, starting at the
            // response's TotalWildCount.
            Slot332WildCounter counter = this._dataProvider.GetCounter().Copy();
            // Groups the wilds by multiplier. GroupBy keeps the order in which each multiplier
            // first appears and the original order inside each group, so for multipliers 1, 2, 1
            // the wilds run in the order first 1, second 1, then 2.
            var groups = from i in model.Models
                         group i by i.Multiplier;
            foreach (var group in groups)
            {
                // Each wild is handled to completion before the next starts, so flights never
                // overlap.
                foreach (Slot332RisingWildModel wildModel in group)
                {
                    // A new particle is created for each wild and attached to the holder before
                    // its flight starts.
                    Slot332FlyingParticleUiControl node = await this._uiControlFactory.CreateAndInitializeAsync<Slot332FlyingParticleUiControl>(token, new object[0]).WithCancellation(token);
                    this._holder.Value.AddChild(node);
                    try
                    {
                        this._meterController.Fly();
                        Slot332WildCounter slot332WildCounter = counter;
                        // Decrements before the flight, so the meter already shows the remaining
                        // count while the particle moves; starting from 5 with three wilds, the
                        // meter shows 4, 3 and 2.
                        int counterValue = slot332WildCounter.CounterValue - 1;
                        slot332WildCounter.CounterValue = counterValue;
                        this._meterController.SetWildCounter(counterValue);
                        await node.FlyAsync(wildModel.PositionTag, token);
                        // The sticky wild is placed or changed as soon as FlyAsync returns, which
                        // is 400 ms before the particle animation's full duration.
                        await this.CreateOrUpdateWildAsync(wildModel, token);
                    }
                    finally
                    {
                        // Detaches the particle even when the flight or the sticky update is
                        // cancelled or throws, so particles do not pile up under the holder.
                        this._holder.Value.RemoveChild(node, ComponentRemoveMode.CacheAllGeometryData);
                    }
                }
            }
        }

        private async Task<Slot332StickyIcon> CreateOrUpdateWildAsync(Slot332RisingWildModel wildModel, CancellationToken token)
        {
            Slot332StickyIcon result;
            // A free position gets a new sticky wild whose color is looked up by the response's
            // FreeSpinModeId; an occupied position keeps its icon and takes the wild's multiplier.
            if (!this._stickyIconController.IsExists(wildModel.Position))
            {
                result = await this._stickyIconController.StickAsync<Slot332StickyIcon>(this._wildConfig.WildColorByFsModeId[this._responseProvider.Current.FreeSpinModeId], wildModel.Position, token);
            }
            else
            {
                Slot332StickyIcon icon = this._stickyIconController.GetIcon<Slot332StickyIcon>(wildModel.Position);
                icon.SetMultiplier(wildModel.Multiplier);
                // The multiplier sound plays only for an existing icon whose new multiplier is
                // above 1; creating a new sticky wild plays no sound here.
                if (wildModel.Multiplier > 1)
                {
                    this._soundController.PlayMultiplier();
                }
                result = icon;
            }
            return result;
        }
    }

    /// <summary>
    /// Holds the feature sounds: the multiplier and highlight sounds are taken from nodes in the
    /// sound scene, while the rising wild sound is a slot scene node switched by state machine
    /// events.
    /// </summary>
    public class Slot332WildSoundController
    {
        private readonly Lazy<SoundPlayerNode> _wildMultSound;

        /// <summary>
        /// Highlight sound.
        /// </summary>
        private readonly Lazy<SoundPlayerNode> _highlightSound;

        /// <summary>
        /// node
        /// </summary>
        private readonly Lazy<ControlNode> _risingWildSoundSound;

        public Slot332WildSoundController(ISlotSceneProvider sceneProvider)
        {
            this._wildMultSound = new Lazy<SoundPlayerNode>(() => sceneProvider.SoundScene.FindById<ControlNode>("wild_mult").ExtractSound());
            this._highlightSound = new Lazy<SoundPlayerNode>(() => sceneProvider.SoundScene.FindById<ControlNode>("highlight_sound").ExtractSound());
            this._risingWildSoundSound = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>("rising_wild_sound"));
        }

        public void PlayRisingWild()
        {
            // "rw_back_sound" starts this sound and "mute" silences it; the facade calls the two
            // around the processor run.
            this._risingWildSoundSound.Value.PostStateMachineEvent("rw_back_sound");
        }

        public void StopRisingWild()
        {
            this._risingWildSoundSound.Value.PostStateMachineEvent("mute");
        }

        public void PlayMultiplier()
        {
            TelmeRia.Shared.Utils.PlaySound(this._wildMultSound.Value);
        }

        public void PlayHighlight()
        {
            TelmeRia.Shared.Utils.PlaySound(this._highlightSound.Value);
        }
    }
}
