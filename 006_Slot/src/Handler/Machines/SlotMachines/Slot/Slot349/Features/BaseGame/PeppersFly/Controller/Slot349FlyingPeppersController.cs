/*
 * Plays the wild-pepper sequence after a spin: each wild on the five visible reels flies to its
 * coloured bottle, the bottles then fill, and the wilds are shown as sticky overlays before being
 * restored on the reels. FlyIconsAsync and AnimateIcons each scan the same current spin response
 * for wild icons. They turn every hit into timed actions, which run as one action on the frame
 * pulse. The sticky overlays and the hidden reel icons rely on the drawable-index component of the
 * first reel engine's force-stopped entities. On cancellation, both methods clean up their holder
 * nodes, and AnimateIcons also puts the wild drawables back on the reels.
 */
using System;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Entities;
using Index = Monosyne.Entities.Index;
using Monosyne.Ext;
using Monosyne.Ext.Actions;
using Monosyne.Scene.V3;
using ReelsEngine.Components;
using Slots.Common.Machines.Resources;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot349.Configs;
using Slots.Common.Helpers;
using TelmeRia.Slot.Actions;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot349.Features.BaseGame.FlyingPeppers.Data;
using TelmeRia.Slot.Slot.Slot349.Features.BaseGame.FlyingPeppers.Ui;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot349.Features.BaseGame.FlyingPeppers.Controller
{
    public class Slot349FlyingPeppersController
    {
        /// <summary>
        /// Stagger added per wild icon across all reels, so three wilds anywhere on the screen
        /// start at delays 0, 500 and 1000.
        /// </summary>
        private const int Delay = 500;
        private const int ReelCount = 5;
        private const string RedTarget = "red_target";
        private const string GreenTarget = "green_target";
        private const string WildHolder = "wild_holder";

        private readonly IFramePulse _framePulse;
        private readonly ISlotUiControlFactory _slotUiControlFactory;
        private readonly IMultiReelEngine _reelEngines;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot349Config _config;
        private readonly ProgressionBottlesAnimProvider _progressionBottlesAnimProvider;
        private readonly Slot349ProgressController _progressController;
        /// <summary>
        /// Scene nodes are looked up by id on first access rather than in the constructor, and the
        /// same node is reused after that.
        /// </summary>
        private readonly Lazy<ContainerNode> _flyHolder;
        private readonly Lazy<ContainerNode> _wildHolder;
        private readonly Lazy<ContainerNode> _redBottle;
        private readonly Lazy<ContainerNode> _greenBottle;

        public Slot349FlyingPeppersController(IFramePulse framePulse, ISlotSceneProvider sceneProvider,
            ISlotUiControlFactory slotUiControlFactory, IMultiReelEngine reelEngines,
            IResponseProvider<SpinResponse> responseProvider,
            Slot349Config config, ProgressionBottlesAnimProvider progressionBottlesAnimProvider,
            Slot349ProgressController progressController)
        {
            _framePulse = framePulse;
            _slotUiControlFactory = slotUiControlFactory;
            _reelEngines = reelEngines;
            _responseProvider = responseProvider;
            _config = config;
            _progressionBottlesAnimProvider = progressionBottlesAnimProvider;
            _progressController = progressController;

            _flyHolder = new Lazy<ContainerNode>(() =>
                sceneProvider.SlotScene.FindById<ContainerNode>("fly"));
            _wildHolder = new Lazy<ContainerNode>(() =>
                sceneProvider.SlotScene.FindById<ContainerNode>(WildHolder));
            _greenBottle = new Lazy<ContainerNode>(() =>
                sceneProvider.SlotScene.FindById<ContainerNode>(GreenTarget));
            _redBottle = new Lazy<ContainerNode>(() =>
                sceneProvider.SlotScene.FindById<ContainerNode>(RedTarget));
        }

        /// <summary>
        /// Each wild gets its own delayed series: fly to the bottle, detach from the fly holder,
        /// then highlight the bottle with "default" followed by "play". All series run in parallel,
        /// and the bottle fills from data run only after the whole fly phase ends.
        /// </summary>
        public async Task FlyIconsAsync(Api.Dto.Spin.Slot349ProgressDto data, CancellationToken token)
        {
            try
            {
                List<AbstractIntervalAction> flyActions = new List<AbstractIntervalAction>();
                var delay = 0;

                for (var i = 0; i < ReelCount; i++)
                {
                    // Find is given the reel number and the configured wild icon set, and returns
                    // that reel's wild positions.
                    IList<IconIndex> indexes = _responseProvider.Current.ViewReels[i].Find(i, _config.Icons.WildIcons);

                    foreach (IconIndex iconIndex in indexes)
                    {
                        Slot349ProgressionColor color = ChangePepperColor(iconIndex);
                        // The fly control is created at the wild icon's middle position and must
                        // be attached to the fly holder before its animation runs.
                        Slot349FlyObjectControl flyUiControl = await CreateUiControl(token, color, iconIndex);
                        _flyHolder.Value.AddChild(flyUiControl);
                        // The detach step runs inside the series, so the flying object disappears
                        // before the bottle highlight plays.
                        flyActions.Add(new SeriesAction(new DelayAction(delay),
                            flyUiControl.FlyAnimation(flyUiControl, GetDestination(color)),
                            new FuncIntervalAction(() => _flyHolder.Value.RemoveChild(flyUiControl, ComponentRemoveMode.Detach), true),
                            _progressionBottlesAnimProvider.HighLightAction(color, "default"),
                            _progressionBottlesAnimProvider.HighLightAction(color, "play")));
                        delay += Delay;
                    }
                }
                
                // A bottle whose Update flag is false gets a zero-length empty action, so the
                // parallel fill phase waits only for the bottles that change.
                var greenAction = data.GreenBottle.Update
                    ? _progressionBottlesAnimProvider.UpdateProgress((int)data.GreenBottle.Checkpoint, Slot349ProgressionColor.Green)
                    : new EmptyIntervalAction(0f);

                var redAction = data.RedBottle.Update
                    ? _progressionBottlesAnimProvider
                        .UpdateProgress((int)data.RedBottle.Checkpoint, Slot349ProgressionColor.Red)
                    : new EmptyIntervalAction(0f);
                
                // The green and red fill actions start only after every fly series, including the
                // longest delay, has finished.
                await _framePulse.StartActionAsync(new SequenceInterval(
                        new ParallelInterval(flyActions),
                        new ParallelInterval(greenAction, redAction)), token)
                    .WithCancellation(token);
            }
            catch (OperationCanceledException)
            {
                // Removes every fly object still in flight, so no stray objects are left in the
                // holder after a cancel.
                _flyHolder.Value.RemoveAllChildren(ComponentRemoveMode.Detach);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Runs in three phases for all wilds together. First each wild's overlay is placed and its
        /// reel icon is hidden; then the idle animations play with the stagger; then the reel icons
        /// are restored. The overlays are always detached at the end.
        /// </summary>
        public async Task AnimateIcons(CancellationToken token)
        {
            try
            {
                List<AbstractIntervalAction> animationActions = new List<AbstractIntervalAction>();
                List<AbstractIntervalAction> iconsReplaceActions = new List<AbstractIntervalAction>();
                List<AbstractIntervalAction> iconAnimationSequence = new List<AbstractIntervalAction>();
                var delay = 0;

                for (var i = 0; i < ReelCount; i++)
                {
                    var indexes = _responseProvider.Current.ViewReels[i].Find(i, _config.Icons.WildIcons);

                    foreach (var iconIndex in indexes)
                    {
                        Slot349ProgressionColor color = ChangePepperColor(iconIndex);
                        Slot349WildObjectUiControl wildUiControl = await _slotUiControlFactory
                            .CreateAndInitializeAsync<Slot349WildObjectUiControl>(token, color.ToString().ToLower());
                        // Placing the overlay and hiding the reel icon run back to back, so the
                        // wild never appears twice or goes missing on screen.
                        animationActions.Add(new SequenceInterval(AddStickyOnReels(wildUiControl, iconIndex),
                            RemoveIcon(iconIndex)));
                        // Only the idle animations use the accumulated delay; placing and
                        // restoring happen for all wilds at once.
                        iconAnimationSequence.Add(new SequenceInterval(new DelayAction(delay),
                            wildUiControl.PlayIdleAnim()));
                        // Restores the icon's drawable index after the idle phase, so the real
                        // reel icon replaces the overlay.
                        iconsReplaceActions.Add(AddIconOnReels(iconIndex));

                        delay += Delay;
                    }
                }

                await _framePulse.StartActionAsync(new SequenceInterval(
                        new ParallelInterval(animationActions),
                        new ParallelInterval(iconAnimationSequence),
                        new ParallelInterval(iconsReplaceActions)),
                    token).WithCancellation(token);
            }
            catch (OperationCanceledException)
            {
                // Sets each wild's drawable index directly, with no animation, so the reels show
                // the wilds even though the restore phase never ran.
                AddWildIconsOnReels();
            }
            catch (Exception)
            {
                AddWildIconsOnReels();
            }
            finally
            {
                // Runs on success, cancel and error, so no sticky overlay outlives the method.
                _wildHolder.Value.RemoveAllChildren(ComponentRemoveMode.Detach);
            }
        }

        /// <summary>
        /// Rescans the current response and writes each wild's drawable index straight back onto
        /// its reel entity.
        /// </summary>
        private void AddWildIconsOnReels()
        {
            for (var i = 0; i < ReelCount; i++)
            {
                var indexes = _responseProvider.Current.ViewReels[i].Find(i, _config.Icons.WildIcons);

                foreach (var iconIndex in indexes)
                {
                    Entity(iconIndex, out Index drawableIndex).Set(drawableIndex, iconIndex.DrawableIndex);
                }
            }
        }

        private AbstractIntervalAction AddIconOnReels(IconIndex iconIndex)
        {
            // The entity and the component index are resolved when the action is built; only the
            // write happens when the action runs.
            Entity entity = Entity(iconIndex, out Index drawableIndex);
            return new FuncIntervalAction(() => entity.Set(drawableIndex, iconIndex.DrawableIndex), true);
        }

        /// <summary>
        /// Returns the force-stopped entity at the icon's reel and line, and gives out the
        /// component index of the drawable index in the engine's entity store.
        /// </summary>
        private Entity Entity(IconIndex iconIndex, out Index drawableIndex)
        {
            var reelEngines = GetReelEngine();
            Entity entity = reelEngines.GetForceStopedEntity(iconIndex.Reel, iconIndex.Line);
            var ci = reelEngines.EntitiesEngine;
            drawableIndex = ci.GetComponentIndex(ComponentNames.DrawableIndex);
            return entity;
        }

        /// <summary>
        /// Unlike the remove and restore actions, this one resolves the entity and its position
        /// when it executes. The overlay is then placed at the on-reel position of the icon index
        /// read back from that entity.
        /// </summary>
        private AbstractIntervalAction AddStickyOnReels(Slot349WildObjectUiControl uiControl, IconIndex wild)
        {
            return new FuncIntervalAction(() =>
            {
                _wildHolder.Value.AddChild(uiControl);
                IReelEngine reelEngine = GetReelEngine();
                Entity entity = reelEngine.GetForceStopedEntity(wild.Reel, wild.Line);
                IconIndex iconIndex = reelEngine.GetIconIndex(entity);
                Vector2D destination = reelEngine.GetIconPositionOnReels(iconIndex.AsPoint());
                uiControl.TransformModel.Position = destination;
            }, true);
        }

        private AbstractIntervalAction RemoveIcon(IconIndex iconIndex)
        {
            Entity entity = Entity(iconIndex, out Index drawableIndex);
            // A drawable index of -1 hides the reel icon while the overlay covers its place.
            return new FuncIntervalAction(() => entity.Set(drawableIndex, -1), true);
        }

        /// <summary>
        /// The fly object resource is chosen by the colour's integer value as a string, not by its
        /// name.
        /// </summary>
        private async Task<Slot349FlyObjectControl> CreateUiControl(CancellationToken token,
            Slot349ProgressionColor color, IconIndex wildId)
        {
            var uiControl = await _slotUiControlFactory
                .CreateAndInitializeAsync<Slot349FlyObjectControl>(token, ((int)color).ToString());
            Vector2D sourcePosition = GetReelEngine().GetIconMiddlePosition(wildId.AsPoint());
            uiControl.TransformModel.Position = sourcePosition;
            return uiControl;
        }

        /// <summary>
        /// Red is the default, so any wild other than the second configured wild icon flies to the
        /// red bottle. WildIcons needs at least two entries.
        /// </summary>
        private Slot349ProgressionColor ChangePepperColor(IconIndex wildId)
        {
            var color = Slot349ProgressionColor.Red;
            if (wildId.DrawableIndex == _config.Icons.WildIcons[1])
            {
                color = Slot349ProgressionColor.Green;
            }

            return color;
        }

        private AbstractNode GetDestination(Slot349ProgressionColor color)
        {
            return color == Slot349ProgressionColor.Green ? _greenBottle.Value : _redBottle.Value;
        }
        
        /// <summary>
        /// Always uses the first reel engine; all positions and entities come from it.
        /// </summary>
        private IReelEngine GetReelEngine()
        {
            return _reelEngines.ReelEngines[0];
        }
    }
}
