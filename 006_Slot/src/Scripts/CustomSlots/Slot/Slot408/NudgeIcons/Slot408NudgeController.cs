/*
 * Plays the Slot408 wild nudge and expanding-wild animations and swaps the affected reel cells in
 * the reel engine at the moment a wild covers them. Scene nodes are looked up lazily by id, so the
 * slot scene only has to exist once an animation is first built, not at construction. Wild
 * positions come from the nudge data provider, and mystery replacements come from the current spin
 * response. Each public async method builds a tree of interval actions (series, parallel, delays
 * and state machine events) and runs it on the frame pulse with the caller's token. Icon
 * replacement runs as function actions inside those trees.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot408.Api.Dto.Mystery;
using TelmeRia.Slot.Slot.Slot408.Configs;
using TelmeRia.Slot.Slot.Slot408.Model;
using TelmeRia.Slot.Slot.Slot408.Providers;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine.Components;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot408.NudgeIcons
{
    public class Slot408NudgeController
    {
        private const string NudgeHolder = "nudge";
        private const string BaseGameCharacter = "bowl_baseGame";
        private const string FreeSpinsCharacter = "bowl_freeSpins";
        /// <summary>
        /// Filled with a reel index by InitReelsControls; for example, reel 2 gives "reel_2_dim"
        /// and "row_2".
        /// </summary>
        private const string ReelDim = "reel_{0}_dim";
        private const string RowId = "row_{0}";
        private const string IdleWildState = "idle_wild";
        private const string CharacterControlId = "character_ctrl";
        private const string ShowWildState = "show_wild";
        private const string SlotControlId = "slot_ctrl";
        private const string SlotShakeStateId = "slot_shake";
        /// <summary>
        /// Delay inside each nudge step before the base character idles and the reel's wild row
        /// expands.
        /// </summary>
        private const int IdleDelay = 1200;
        /// <summary>
        /// Final pause that ends NudgeAsync's sequence after the reels are emptied.
        /// </summary>
        private const int ExpandingDelay = 500;

        private readonly IResponseProvider<Slot408MaasSpinModel> _responseProvider;
        private readonly Slot408IconsConfig _iconsConfig;
        private readonly Lazy<ControlNode> _nudgeControl;
        private readonly Lazy<ControlNode> _baseGameCharacterControl;
        private readonly IFramePulse _framePulse;
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly Slot408MainConfig _mainConfig;
        private readonly Lazy<ControlNode> _characterControl;
        private readonly ISlot408EngineProvider _engineProvider;
        private readonly Lazy<ControlNode> _slotShakeControl;
        private readonly Lazy<ControlNode> _freeSpinsCharacterControl;
        /// <summary>
        /// One lazy node per main reel, indexed by reel number, so any reel index used below must
        /// be under ReelCount.
        /// </summary>
        private List<Lazy<ControlNode>> _reelsDim;
        /// <summary>
        /// Although the ids say "row", these nodes are indexed by reel: row_i holds the expanding
        /// wild that covers reel i.
        /// </summary>
        private List<Lazy<ControlNode>> _expandingWildsRows;
        private readonly ISlot408NudgeDataProvider _dataProvider;
        private readonly ISlot408PositionProvider _positionProvider;

        public Slot408NudgeController(Slot408IconsConfig iconsConfig,
            IResponseProvider<Slot408MaasSpinModel> responseProvider,
            ISlotSceneProvider slotSceneProvider,
            IFramePulse framePulse,
            Slot408MainConfig mainConfig,
            IResponseProvider<Slot408MaasStartGameModel> startGameResponseProvider,
            ISlot408NudgeDataProvider dataProvider,
            ISlot408PositionProvider positionProvider,
            ISlot408EngineProvider engineProvider)
        {
            _iconsConfig = iconsConfig;
            _responseProvider = responseProvider;
            _slotSceneProvider = slotSceneProvider;
            _framePulse = framePulse;
            _mainConfig = mainConfig;
            _dataProvider = dataProvider;
            _positionProvider = positionProvider;
            _engineProvider = engineProvider;
            // FindById runs only when Value is first read, so each node is looked up once and then
            // reused.
            _nudgeControl = new Lazy<ControlNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>(NudgeHolder));
            _baseGameCharacterControl = new Lazy<ControlNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>(BaseGameCharacter));
            _freeSpinsCharacterControl = new Lazy<ControlNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>(FreeSpinsCharacter));
            _characterControl = new Lazy<ControlNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>(CharacterControlId));
            _slotShakeControl = new Lazy<ControlNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>(SlotControlId));
            InitReelsControls();
        }

        /// <summary>
        /// Builds one dim node and one expanding-wild node for each reel, using ReelCount from the
        /// main config.
        /// </summary>
        private void InitReelsControls()
        {
            _reelsDim = new List<Lazy<ControlNode>>();
            _expandingWildsRows = new List<Lazy<ControlNode>>();
            var mainReelsCount = _mainConfig.ParamsConfig.ReelCount;
            for (var i = 0; i < mainReelsCount; i++)
            {
                // identifier is a new local on every iteration, so each lambda captures its own id
                // rather than the last one.
                var identifier = string.Format(ReelDim, i);
                _reelsDim.Add(new Lazy<ControlNode>(() => _slotSceneProvider.SlotScene.FindById<ControlNode>(identifier)));

                var expandIdentifier = string.Format(RowId, i);
                _expandingWildsRows.Add(new Lazy<ControlNode>(() => _slotSceneProvider.SlotScene.FindById<ControlNode>(expandIdentifier)));
            }
        }

        /// <summary>
        /// Base-game nudge. Reels without wilds dim in parallel first. Then each wild position is
        /// handled in turn: the character shows while the nudge moves to the position, and after
        /// IdleDelay the character idles and that reel's row expands. Finally every wild reel is
        /// set to the empty icon and the sequence waits ExpandingDelay. With no wild positions
        /// nothing plays.
        /// </summary>
        public async Task NudgeAsync(CancellationToken token)
        {
            var icons = _dataProvider.GetWildPositions();
            if (icons.IsNullOrEmpty()) return;

            // Any exception from the run, including cancellation, is caught here, so callers
            // always see normal completion.
            try
            {
                var actions = new List<AbstractIntervalAction>
                {
                    GetDimmedReelsActions()
                };

                foreach (var icon in icons)
                {
                    actions.Add(new SeriesAction(
                        new ParallelInterval(
                            _baseGameCharacterControl.Value.PostStateMachineEventAndWait("show"),
                            _nudgeControl.Value.PostStateMachineEventAndWait($"pos_{icon.Line}{icon.Reel}"),
                            new SeriesAction(
                                new DelayAction(IdleDelay),
                                _baseGameCharacterControl.Value.PostStateMachineEventAndWait("idle"),
                                _expandingWildsRows[icon.Reel].Value.PostStateMachineEventAndWait(ShowWildState))))
                    );
                }

                // The cells are emptied only after every wild row has expanded over them.
                actions.Add(new FuncIntervalAction(() => ReplaceIcons(icons), true));
                actions.Add(new DelayAction(ExpandingDelay));

                await _framePulse.StartActionAsync(new SeriesAction(actions), token).WithCancellation(token);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Expands wilds that are not on mystery reels and skips rows already in idle_wild. The
        /// expansions and cell swaps all run in one parallel group, so a swap does not wait for its
        /// expansion to finish.
        /// </summary>
        public Task ExpandWildsAsync(CancellationToken token)
        {
            var icons = _dataProvider.GetWildPositionsWithoutMysteryReels();

            if (icons.IsNullOrEmpty()) return Task.CompletedTask;

            var actions = new List<AbstractIntervalAction>();

            foreach (var icon in icons)
            {
                var row = _expandingWildsRows[icon.Reel].Value;
                if (row.GetCurrentStateId() == IdleWildState) continue;

                actions.Add(ExpandWild(icon.Reel));
                // icon is a per-iteration foreach variable, so each lambda keeps its own reel.
                actions.Add(new FuncIntervalAction(() => ReplaceIconsOnReel(icon.Reel), true));
            }

            return _framePulse.StartActionAsync(new ParallelInterval(actions), token).WithCancellation(token);
        }

        /// <summary>
        /// Returns every reel's dim node to "default" in parallel, whether or not that reel was
        /// dimmed.
        /// </summary>
        public Task RemoveDimmedReelsAsync(CancellationToken token)
        {
            var actions = new List<AbstractIntervalAction>();
            foreach (var dim in _reelsDim)
            {
                actions.Add(dim.Value.PostStateMachineEventAndWait("default"));
            }

            return _framePulse.StartActionAsync(new ParallelInterval(actions), token).WithCancellation(token);
        }

        /// <summary>
        /// Free-spins nudge, driven by the mystery replacements, one after another in the
        /// provider's order. For each replacement the slot shakes. The free-spins character then
        /// shows while, after a short delay, the nudge moves to the position and the entity's
        /// drawable is set to FromIcon. After a pause, that reel's wild expands and the reel is
        /// emptied.
        /// </summary>
        public Task NudgeFreeSpinsAsync(CancellationToken token)
        {
            // Nothing plays when there is no current response, no mystery icon or no replacements.
            if (_responseProvider.Current?.MysteryIcon == null || 
                _responseProvider.Current.MysteryIcon.Replacements.IsNullOrEmpty())
            {
                return Task.CompletedTask;
            }

            var actions = new List<AbstractIntervalAction>();

            foreach (var replacement in _dataProvider.GetOrderedReplacements())
            {
                // The key is a position string; in the point, X is the reel and Y the line,
                // matching the "pos_{line}{reel}" ids above.
                var pos = _positionProvider.ConvertToReelPosition(replacement.Key);

                actions.Add(
                    new SeriesAction(
                        _slotShakeControl.Value.PostStateMachineEventAndWait(SlotShakeStateId),
                        new ParallelInterval(
                            _freeSpinsCharacterControl.Value.PostStateMachineEventAndWait("show"),
                            new SeriesAction(
                                new DelayAction(100),
                                _nudgeControl.Value.PostStateMachineEventAndWait($"pos_{pos.Y}{pos.X}"),
                                new FuncIntervalAction(() => 
                                    ReplaceMysteryIcon(replacement.Key, replacement.Value.FromIcon), true)
                            )
                        ),
                        new DelayAction(1000),
                        ExpandWild(pos.X),
                        new FuncIntervalAction(() => ReplaceIconsOnReel(pos.X), true)
                    )
                );
            }

            return _framePulse.StartActionAsync(new SeriesAction(actions), token).WithCancellation(token);
        }

        /// <summary>
        /// Posts without waiting, so the rows go straight to idle_wild instead of playing
        /// show_wild; a reel with several wilds gets the event more than once.
        /// </summary>
        public void RestoreExpandedWilds()
        {
            foreach (var wild in _dataProvider.GetWildPositions())
            {
                _expandingWildsRows[wild.Reel].Value.PostStateMachineEvent(IdleWildState);
            }
        }

        /// <summary>
        /// Hides the row on every reel, not only the expanded ones.
        /// </summary>
        public void HideExpandedWilds()
        {
            foreach (var row in _expandingWildsRows)
            {
                row.Value.PostStateMachineEvent("hide");
            }
        }

        /// <summary>
        /// Hides the shared character node and resets the base-game character to idle, then shows
        /// it in the base game and hides it otherwise; the free-spins character is left as it is.
        /// </summary>
        public void ShowGameCharacter(bool isBaseGame)
        {
            _characterControl.Value.PostStateMachineEvent("hide");
            _baseGameCharacterControl.Value.PostStateMachineEvent("idle");
            _baseGameCharacterControl.Value.PostStateMachineEvent(isBaseGame ? "show" : "hide");
        }

        /// <summary>
        /// Puts the row in idle_wild, pauses, then plays win_wild for that reel.
        /// </summary>
        public AbstractIntervalAction GetExpandedWildWinAnimation(int reel)
        {
            return new SeriesAction(
                GetExpandedWildIdle(reel),
                new DelayAction(200),
                _expandingWildsRows[reel].Value.PostStateMachineEventAndWait("win_wild"));
        }

        public AbstractIntervalAction GetExpandedWildIdle(int reel)
        {
            return _expandingWildsRows[reel].Value.PostStateMachineEventAndWait(IdleWildState);
        }

        /// <summary>
        /// Returns an empty action when no reel needs dimming, so NudgeAsync's series can still
        /// start with this step.
        /// </summary>
        private AbstractIntervalAction GetDimmedReelsActions()
        {
            var reelsToDim = _dataProvider.GetReelWithoutWildIcons();
            if (reelsToDim.IsNullOrEmpty())
            {
                return new EmptyIntervalAction();
            }

            var actions = new List<AbstractIntervalAction>();
            foreach (var reel in reelsToDim)
            {
                actions.Add(_reelsDim[reel].Value.PostStateMachineEventAndWait("dim"));
            }

            return new ParallelInterval(actions);
        }

        private AbstractIntervalAction ExpandWild(int reel)
        {
            return _expandingWildsRows[reel].Value.PostStateMachineEventAndWait(ShowWildState);
        }
        
        private void ReplaceIcons(IList<IconIndex> icons)
        {
            // Distinct keeps a reel that holds several wilds from being emptied more than once.
            var reels = icons.Select(i => i.Reel).Distinct().ToList();

            foreach (var reelIndex in reels)
            {
                ReplaceIconsOnReel(reelIndex);
            }
        }

        /// <summary>
        /// Sets every visible cell of the reel to the configured empty icon, taking the cell count
        /// from the current response; for example, a reel of 3 cells sets cells 0, 1 and 2.
        /// </summary>
        private void ReplaceIconsOnReel(int reelIndex)
        {
            var engine = _engineProvider.GetEngine();
            var iconsCount = _responseProvider.Current.ViewReels[reelIndex].Count;

            for (var i = 0; i < iconsCount; i++)
            {
                engine.ForceSetIconId(reelIndex, i, _iconsConfig.EmptyIconId);
            }
        }

        /// <summary>
        /// Writes the replacement drawable index onto the DrawableIndex component of the stopped
        /// entity at that position, which changes what the cell draws.
        /// </summary>
        private void ReplaceMysteryIcon(string position, int drawIndexReplacement)
        {
            var engine = _engineProvider.GetEngine();
            var drawableIndex = engine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
            var point = _positionProvider.ConvertToReelPosition(position);
            var entity = engine.GetForceStopedEntity(point.X, point.Y);
            entity.Set(drawableIndex, drawIndexReplacement);
        }
    }
}
