/*
 * Plays the tall-wild feature for each reel listed in the current spin model's
 * FreeSpinTallWildSymbolFeatureActive. For every such reel it places a sticky wild control over
 * one cell and records the reel's three force-stopped entities. After a delay it swaps their
 * drawables so the first shows the tall wild and the other two show no icon. It writes the same
 * values into the current SpinResponse view reels so the swap outlasts the animation.
 * _wildEntitiesDict links the recording step to the swap and is cleared at the end. On
 * cancellation the holder is emptied and every recorded reel is swapped at once.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot401.Configs;
using TelmeRia.Slot.Slot.Slot401.Features.StickyTallWild.Ui;
using TelmeRia.Slot.Slot.Slot401.Model;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Common;
using Monosyne.Entities;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine.Components;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot401.Features.StickyTallWild.Controller
{
    public class Slot401StickyTallWildController
    {
        /// <summary>
        /// Delay before the icon swap. It runs in the same ParallelInterval as the control's show
        /// animation, so the swap lands partway through that animation.
        /// </summary>
        private const int WildReplaceDelay = 900;
        /// <summary>
        /// Run in parallel with all reel animations, so the holder is cleared only after whichever
        /// is longer, this delay or the slowest animation.
        /// </summary>
        private const int TotalAnimationDelay = 2042;
        private const string StickyHolder = "sticky_holder_0";
        private const string WildExpandSoundControlNode = "wild_expand_sound";
        
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly ISlotUiControlFactory _slotUiControlFactory;
        private readonly IResponseProvider<Slot401MaasSpinModel> _responseProvider;
        private readonly IResponseProvider<SpinResponse> _spinResponseProvider;
        private readonly Slot401MainConfig _mainConfig;
        private readonly IFramePulse _framePulse;
        /// <summary>
        /// Resolved on first use, so the scene lookup happens when the feature runs rather than in
        /// the constructor.
        /// </summary>
        private readonly Lazy<ContainerNode> _stickyHolder;
        /// <summary>
        /// Maps a reel index to the entities at positions 0, 1 and 2 of that reel. A reel listed
        /// twice makes Add throw, which ends the method through the generic catch.
        /// </summary>
        private Dictionary<int, List<Entity>> _wildEntitiesDict;
        private readonly Lazy<SoundPlayerNode> _wildExpandSoundNode;

        public Slot401StickyTallWildController(IMultiReelEngine multiReelEngine, Slot401MainConfig mainConfig,
            IResponseProvider<Slot401MaasSpinModel> responseProvider, IFramePulse framePulse, 
            ISlotSceneProvider slotSceneProvider, ISlotUiControlFactory slotUiControlFactory,
            IResponseProvider<SpinResponse> spinResponseProvider)
        {
            _multiReelEngine = multiReelEngine;
            _mainConfig = mainConfig;
            _responseProvider = responseProvider;
            _framePulse = framePulse;
            _slotUiControlFactory = slotUiControlFactory;
            _spinResponseProvider = spinResponseProvider;
            _stickyHolder = new Lazy<ContainerNode>(() =>
                slotSceneProvider.SlotScene.FindById<ContainerNode>(StickyHolder));
            _wildEntitiesDict = new Dictionary<int, List<Entity>>();
            _wildExpandSoundNode = new Lazy<SoundPlayerNode>(() =>
                slotSceneProvider.SoundScene.FindById<ControlNode>(WildExpandSoundControlNode).ExtractSound());
        }

        /// <summary>
        /// Returns when the sequence finishes or the token is cancelled. A cancellation is not
        /// rethrown; it is turned into an immediate cleanup that leaves the reels in their final
        /// swapped state. Other exceptions from the try block are swallowed.
        /// </summary>
        public async Task AnimateTallWildSymbolAsync(CancellationToken token)
        {
            try
            {
                // An empty list still plays the expand sound and waits TotalAnimationDelay before
                // clearing.
                var wildReels = _responseProvider.Current.FreeSpinTallWildSymbolFeatureActive;
                var stickyAnimations = new List<AbstractIntervalAction>();
                foreach (var wildReel in wildReels)
                {
                    // Turns reel and row 1 into a position and back into an IconIndex, which
                    // CreateUiControl uses to centre the control on that cell.
                    var wildId = _responseProvider.Current.ViewReels.GetIndex(
                        _responseProvider.Current.ViewReels.GetPosition(wildReel, 1));
                    var stickyWildUiControl = await CreateUiControl(token, wildId);
                    _stickyHolder.Value.AddChild(stickyWildUiControl);
                    var showStickyUiAction = new SeriesAction(
                        stickyWildUiControl.ShowAnimation());
                    // Captured now, while the reel is force-stopped, so the delayed swap changes
                    // these exact entities.
                    var middle = GetReelEngine().GetForceStopedEntity(wildReel, 0);
                    var top = GetReelEngine().GetForceStopedEntity(wildReel, 1);
                    var bottom = GetReelEngine().GetForceStopedEntity(wildReel, 2);
                    _wildEntitiesDict.Add(wildReel,
                        new List<Entity>
                        {
                            middle,
                            top,
                            bottom
                        });
                    // Must be built after the dictionary entry is added. ReplaceIconsOnReelAction
                    // checks ContainsKey when it is built and returns an empty action if the reel
                    // is missing.
                    var forceRelocationAction = ReplaceIconsOnReelAction(wildReel);
                    var showReplaceAction = new SeriesAction(
                        new DelayAction(WildReplaceDelay),
                        forceRelocationAction);
                    // Per reel: the show animation runs alongside the delay-then-swap chain.
                    stickyAnimations.Add(
                        new ParallelInterval(
                            showStickyUiAction, 
                            showReplaceAction));
                }

                // Added to the same parallel list, so the sound starts together with the reel
                // animations.
                stickyAnimations.Add(new PlaySoundAction(_wildExpandSoundNode.Value));
                await _framePulse.StartActionAsync(
                    new SeriesAction(
                        new ParallelInterval(
                            new ParallelInterval(stickyAnimations),
                            /*waiting until animation done*/
                            new DelayAction(TotalAnimationDelay)
                        ),
                        ClearHolder(),
                        new FuncIntervalAction(() => { _wildEntitiesDict.Clear(); })
                    ), token).WithCancellation(token);
            }
            catch (OperationCanceledException)
            {
                /*clear all animation*/
                await _framePulse.StartActionAsync(
                    new SeriesAction(
                        new ParallelInterval(
                            /*clear parent*/
                            ClearHolder(),
                            /*replace views data*/
                            ReplaceAllIconsOnReelsAction()),
                        new FuncIntervalAction(() => { _wildEntitiesDict.Clear(); })
                    ));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds one swap for every recorded reel. With an empty dictionary it yields an empty
        /// ParallelInterval.
        /// </summary>
        private AbstractIntervalAction ReplaceAllIconsOnReelsAction()
        {
            var parallelAction = new List<AbstractIntervalAction>();
            foreach (var keyValuePair in _wildEntitiesDict)
            {
                parallelAction.Add(ReplaceIconsOnReelAction(keyValuePair.Key));
            }

            return new ParallelInterval(parallelAction);
        }

        /// <summary>
        /// Entity 0 gets TallWildSymbol, entities 1 and 2 get NoIcon, and the spin response view
        /// reels are updated to match. The lambdas read the dictionary when they run, so the entry
        /// must still exist then.
        /// </summary>
        private AbstractIntervalAction ReplaceIconsOnReelAction(int wildReel)
        {
            if (!_wildEntitiesDict.ContainsKey(wildReel))
            {
                return new EmptyIntervalAction(0);
            }

            return new ParallelInterval(
                new FuncIntervalAction(() =>
                {
                    _wildEntitiesDict[wildReel][0].Set(
                        GetReelEngine().EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex),
                        _mainConfig.Icons.TallWildSymbol);
                }),
                new FuncIntervalAction(() =>
                {
                    _wildEntitiesDict[wildReel][1].Set(
                        GetReelEngine().EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex),
                        _mainConfig.Icons.NoIcon);
                }),
                new FuncIntervalAction(() =>
                {
                    _wildEntitiesDict[wildReel][2].Set(
                        GetReelEngine().EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex),
                        _mainConfig.Icons.NoIcon);
                }),
                /*Let icons keep replacing state after animated*/
                new FuncIntervalAction(() => { ChangeSpinResponseViewReelsIconData(wildReel); })
            );
        }

        /// <summary>
        /// Writes rows 0 to 2 of the reel, so the reel needs at least three rows in the response.
        /// </summary>
        private void ChangeSpinResponseViewReelsIconData(int wildReel)
        {
            _spinResponseProvider.Current.ViewReels[wildReel][0] = _mainConfig.Icons.TallWildSymbol;
            _spinResponseProvider.Current.ViewReels[wildReel][1] = _mainConfig.Icons.NoIcon;
            _spinResponseProvider.Current.ViewReels[wildReel][2] = _mainConfig.Icons.NoIcon;
        }

        /// <summary>
        /// Wrapped in an action so children are removed when the sequence reaches it, not when it
        /// is built.
        /// </summary>
        private FuncIntervalAction ClearHolder()
        {
            return new FuncIntervalAction(() =>
            {
                _stickyHolder.Value.RemoveAllChildren();
            });
        }

        /// <summary>
        /// Evaluated on each call, so it returns whichever engine is active at that moment. First
        /// throws if no engine is active.
        /// </summary>
        private IReelEngine GetReelEngine()
        {
            return _multiReelEngine.ReelEngines.First(x => x.Active);
        }

        /// <summary>
        /// Creates the control through the factory, then positions it at the middle point of the
        /// given cell.
        /// </summary>
        private async Task<Slot401StickyTallWildControl> CreateUiControl(CancellationToken token, IconIndex wildId)
        {
            var stickyUiControl = await _slotUiControlFactory.CreateAndInitializeAsync<Slot401StickyTallWildControl>(
                token);
            var middle = GetReelEngine().GetIconMiddlePosition(wildId.AsPoint());
            stickyUiControl.TransformModel.Position = middle;
            return stickyUiControl;
        }
    }
}
