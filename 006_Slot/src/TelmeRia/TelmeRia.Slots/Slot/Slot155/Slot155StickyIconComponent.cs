/*
 * Keeps the roses, prize digits and rose backgrounds of a respins round fixed on reel engine 4
 * while the other reels keep spinning. Each sticky kind is placed by its own Stick method, which
 * adds an entity on the engine and a drawable entry in one of two icon scenes, and records the
 * cell in a list. Later calls then skip cells that are already recorded. Run is called once per
 * spin result and works in a fixed order. Newly landed roses play a landing animation and become
 * red. Locked cells reported by the line border component play a red-to-gold transform and become
 * gold. Changed prize values then step up with an update animation. InitGameOnExited rebuilds the
 * same state without animation when a game loads mid-respins, and UnStickIcons clears everything
 * once respins end or a locked set is missing.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using ReelsEngine.ReelsSceneObjects;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Utils;
using TelmeRia.Core;
using Monosyne.Fsm;
using System.Linq;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot155
{
    /// <summary>
    /// Implements IRunnerComponent so the game flow can call Run with an awaiter after a spin
    /// stops.
    /// </summary>
    internal class Slot155StickyIconComponent : MultiEngineStickyIconComponent, IRunnerComponent
    {
        /// <summary>
        /// Draw orders place backgrounds lowest, red roses above them, then gold roses, and prize
        /// digits on top of all of them.
        /// </summary>
        private const int StickyBackDrawOrder   = 100;
        private const int RedRoseDrawOrder      = 120;
        private const int GoldRoseDrawOrder     = 130;
        private const int PrizeDrawOrder        = 140;
        /// <summary>
        /// Index into MultiReelEngines.ReelEngines of the engine that owns every sticky entity and
        /// icon model used here.
        /// </summary>
        private const int StickyEngineIndex     = 4;
        /// <summary>
        /// Substituted into the animation holder name pattern in Initialize to find the container
        /// that holds the sticky icons scene.
        /// </summary>
        private const int MultiIconId           = 4;
        private const int RedRoseId             = 44;
        private const int StickyLandingRoseId   = 45;
        private const int StickyRedToGoldRoseId = 46;
        private const int GoldStickyRoseId      = 47;
        private const int RedRoseBackgroundId   = 48;
        /// <summary>
        /// Supplies the locked cells that decide which roses turn gold, and draws the border line
        /// around them.
        /// </summary>
        private readonly Slot155LineBorderComponent _lineBorderComponent;
        /// <summary>
        /// Updates the text shown on each per-cell prize digit icon.
        /// </summary>
        private readonly Slot155IconsCashComponent _iconCashComponent;
        /// <summary>
        /// Holds roses, prize digits and the temporary landing and transform icons. Backgrounds are
        /// kept in their own scene under a separate holder.
        /// </summary>
        private IReelsIconsObject _stickyIconsScene;
        private IReelsIconsObject _stickyBackgroundsIconsScene;
        private IRespinsStateMachine<SpinResponse> _stateMachine;
        private ControlNode _prizeUpdateSound;
        private ControlNode _rosesTransformSound;
        private SoundPlayerNode _rosesLandingSound;
        /// <summary>
        /// True while a respins round needs Run to act. It is set by InitGameOnExited and
        /// SetRunMode, and cleared when respins end or no locked icons are returned.
        /// </summary>
        private bool _isNeedRun;
        /// <summary>
        /// Computed in Run and read in StickGoldIconsAsync to decide whether the border line is
        /// rebuilt.
        /// </summary>
        private bool _isRetrigger;
        /// <summary>
        /// Runs the landing, transform and prize-update sequences on the game frame pulse. It is
        /// paused while the game scene is inactive.
        /// </summary>
        private ActionLauncher _stickIconsActionLauncher;

        /// <summary>
        /// Cells already stuck per kind, used by GetExceptedArray so that each Stick call only adds
        /// new cells. UnStickIcons clears all four lists together.
        /// </summary>
        private readonly List<IconIndex> _stickedPrizes = new List<IconIndex>();
        private readonly List<IconIndex> _stickedBackgrounds = new List<IconIndex>();
        private readonly List<IconIndex> _goldStickedIcons = new List<IconIndex>();
        private readonly List<IconIndex> _redStickedIcons = new List<IconIndex>();

        public Slot155StickyIconComponent(Slot155IconsCashComponent iconCashComponent,
                                          Slot155LineBorderComponent lineBorderComponent,
                                          params int[] staticEngineIndexes) : base(staticEngineIndexes)
        {
            _iconCashComponent = iconCashComponent;
            _lineBorderComponent = lineBorderComponent;
        }

        /// <summary>
        /// Also caches the respins state machine in _stateMachine. Subscribe relies on it being set
        /// before it runs.
        /// </summary>
        protected override IGameStateMachine<SpinResponse> GetStateMachineInternal()
        {
            return _stateMachine = MachineEnvironment.GetGameStateMachine<IRespinsStateMachine<SpinResponse>>();
        }

        public override void Initialize()
        {
            base.Initialize();

            var slotScene = MachineEnvironment.SlotScene;
            // The holder name is a format pattern taken from the last slot's resource convention
            // and filled with MultiIconId below.
            var iconAnimPath = MultiEnviroment.MultiSlotParams.Params.Last().ResourceConvention.AnimIconHolderName;

            _stickyIconsScene = new IconsNode(slotScene.Game);
            // The comparer is given an empty list plus the transform and digit sticky ids, and it
            // orders drawing inside the sticky scene.
            _stickyIconsScene.IconDrawOrderComparer = new Slot155IconsComparer(
                new List<int>(),
                Slot155Helper.TransformIcons.Concat(Slot155Helper.DigitStickyIcons).ToArray()
            );
            
            _stickyBackgroundsIconsScene = new IconsNode(slotScene.Game);

            slotScene.BfSearch<ContainerNode>(string.Format(iconAnimPath, MultiIconId)).AddChild(_stickyIconsScene.Node);
            slotScene.BfSearch<ContainerNode>("rose_bg_holder").AddChild(_stickyBackgroundsIconsScene.Node);

            // Tied to the game's frame pulse, so the queued interval actions advance only as
            // frames are pulsed.
            _stickIconsActionLauncher = new ActionLauncher(MachineEnvironment.Game.FramePulse);
            
            _prizeUpdateSound = MachineEnvironment.SlotScene.FindById<ControlNode>("rose_prize_update_snd");
            _rosesTransformSound = MachineEnvironment.SlotScene.FindById<ControlNode>("rose_red2gold_snd");
            // The landing sound comes from the sounds scene as a player node, while the other two
            // sounds are control nodes driven by state machine events.
            _rosesLandingSound = MachineEnvironment.SoundsScene
                                                   .FindById<AbstractNode>("icon_landing_12_sound")
                                                   .ExtractSound();
        }

        public override void Deinitialize()
        {
            // Disposes the launcher before base teardown so that no queued action runs against
            // deinitialized engines.
            _stickIconsActionLauncher.Dispose();
            base.Deinitialize();
        }

        public override void Subscribe()
        {
            base.Subscribe();

            // Leaving the init state is the point where a game restored in the middle of respins
            // gets its sticky icons rebuilt.
            _stateMachine.InitGame.Exited += InitGameOnExited;
            _stateMachine.Stop.ParamedEntered += OnStopToEndRespinsFinished;
            
            MachineEnvironment.GameScene.ActiveChanged += OnActiveChanged;
        }

        public override void Unsubscribe()
        {
            // _stateMachine is only assigned when GetStateMachineInternal has run, so
            // unsubscribing before that would dereference null.
            if (_stateMachine != null)
            {
                _stateMachine.InitGame.Exited -= InitGameOnExited;
                _stateMachine.Stop.ParamedEntered -= OnStopToEndRespinsFinished;                
            }

            MachineEnvironment.GameScene.ActiveChanged -= OnActiveChanged;
            
            base.Unsubscribe();
        }

        /// <summary>
        /// Pauses or resumes every queued sticky animation together with the game scene's Active
        /// flag.
        /// </summary>
        private void OnActiveChanged(GameComponent pulser)
        {
            _stickIconsActionLauncher.Pause = !pulser.Active;
        }

        private void OnStopToEndRespinsFinished(SpinResponse current, SpinResponse previous)
        {
        }

        private void InitGameOnExited()
        {
            // Only a game restored with respins left has sticky state to rebuild. For a normal
            // spin or a missing result, it leaves everything as it is.
            if (_stateMachine.InitGame.CurrentResponse.ReSpinCount == 0) return;
            if (SpinResult == null) return;
            
            // Red cells are the restored prizes minus the gold ones, so that each cell ends up
            // with exactly one rose colour.
            var allPrizes = SpinResult.FindRestoredIcons();
            var goldIconsToStick = _lineBorderComponent.FindLockedIcons(SpinResult).SelectMany(item => item).ToList();
            var redIconsToStick = allPrizes.Except(goldIconsToStick).ToList();

            StickRedIcons(redIconsToStick);
            // With skipTransform true, the method reaches no await, so it finishes synchronously
            // before the prizes and backgrounds are added.
            var stickGoldTask = StickGoldIconsAsync(goldIconsToStick, true);
            StickPrizes(allPrizes);
            StickBackgrounds(goldIconsToStick);
            _lineBorderComponent.InitLine(SpinResult);
            _lineBorderComponent.DrawLine();

            // Makes the next Run continue the restored round instead of ignoring it.
            _isNeedRun = true;
        }

        /// <summary>
        /// Returns the items of full whose Line and Reel match no item in needRemove, in their
        /// original order. It compares positions only, so DrawableIndex is ignored. For example,
        /// full {(0,0),(1,2)} minus needRemove {(1,2)} gives {(0,0)}, and an empty needRemove
        /// returns a copy of full.
        /// </summary>
        private List<IconIndex> GetExceptedArray(List<IconIndex> full, List<IconIndex> needRemove)
        {
            var data = new List<IconIndex>();
            foreach (var prize in full)
            {
                if (!needRemove.Exists(icon => icon.Line == prize.Line && icon.Reel == prize.Reel))
                {
                    data.Add(prize);
                }
            }

            return data;
        }

        /// <summary>
        /// Picks the gold cells that currently hold a red sticky rose. These red roses must be
        /// removed before the gold rose replaces them.
        /// </summary>
        private List<IconIndex> FindIconsToRemove(List<IconIndex> goldIcons, List<IconIndex> redIcons)
        {
            var iconsToRemove = new List<IconIndex>();
            foreach (var goldIcon in goldIcons)
            {
                if (redIcons.Exists(icon => icon.Line == goldIcon.Line && icon.Reel == goldIcon.Reel))
                {
                    iconsToRemove.Add(goldIcon);
                }
            }

            return iconsToRemove;
        }

        /// <summary>
        /// Adds gold roses only for cells not yet in _goldStickedIcons, so repeated calls with the
        /// same locked set do nothing. Unless skipTransform is set, it first awaits the red-to-gold
        /// animation, which also removes the red roses on those cells.
        /// </summary>
        public async Task StickGoldIconsAsync(List<IconIndex> goldIconsToStick, bool skipTransform)
        {
            var goldToStick = GetExceptedArray(goldIconsToStick, _goldStickedIcons);

            if (goldToStick == null || !goldToStick.Any()) return;

            // Matched against the full gold list rather than only the new cells, so every red rose
            // on a locked cell is replaced.
            var redIconsToRemove = FindIconsToRemove(goldIconsToStick, _redStickedIcons);
            
            if (!skipTransform)
            {
                await _stickIconsActionLauncher.StartActionAsync(GetRoseTransformAction(goldToStick, redIconsToRemove, RedRoseId));
            }

            if (_isRetrigger)
            {
                // On a retrigger, the border line is cleared and redrawn from the current result
                // so it surrounds the new locked set.
                _lineBorderComponent.ClearLine();
                _lineBorderComponent.InitLine(SpinResult);
                _lineBorderComponent.DrawLine();
            }

            var reelEngine = MultiEnviroment.MultiReelEngines.ReelEngines[StickyEngineIndex];

            _stickyIconsScene.Node.Active = true;
            _stickyIconsScene.Node.Visible = true;
            
            // One shared container node is drawn at every gold position, so a single state event
            // animates all gold roses at once.
            var goldSticky = (ContainerNode) reelEngine.IconModel.Icon(GoldStickyRoseId, true);
            var goldStickyControl = (ControlNode)goldSticky.Children[0];

            foreach (var icon in goldToStick)
            {
                reelEngine.CreateStickyWildIconEntity(icon.Reel, icon.Line, GoldStickyRoseId);
                goldSticky.DrawOrder = GoldRoseDrawOrder;
                _stickyIconsScene.DrawableIcons.Add(new IconsInfo
                {
                    Icon = goldSticky,
                    Id = GoldStickyRoseId,
                    Position =  PositionInReels(icon.Reel, icon.Line)
                });
            }

            // Switches to idle only from the default state. When more gold is added later, the
            // shared idle animation is not restarted.
            if (goldStickyControl.StateMachine.GetActiveStates()[0].Id == "default")
            {
                goldStickyControl.PostStateMachineEvent("idle");
            }
            
            _goldStickedIcons.AddRange(goldToStick);
        }

        /// <summary>
        /// Each new prize cell gets its own digit icon id from GetIconId, so cells can show
        /// different values. Cells already in _stickedPrizes are skipped, even if their value has
        /// changed. Value changes are handled by GetAnimPrizesActions.
        /// </summary>
        public void StickPrizes(List<IconIndex> prizes)
        {
            var targetPrizes = GetExceptedArray(prizes, _stickedPrizes);

            if (targetPrizes == null || !targetPrizes.Any()) return;

            var reelEngine = MultiEnviroment.MultiReelEngines.ReelEngines[StickyEngineIndex];

            foreach (var icon in targetPrizes)
            {
                // Besides returning the id, GetIconId writes the value text for this cell's icon.
                int stickyIconId = GetIconId(icon);
                var prize = (ContainerNode) reelEngine.IconModel.Icon(stickyIconId, true);
                reelEngine.CreateStickyWildIconEntity(icon.Reel, icon.Line, stickyIconId);
                prize.DrawOrder = PrizeDrawOrder;
                _stickyIconsScene.DrawableIcons.Add(new IconsInfo
                    {
                        Icon = prize,
                        Id = stickyIconId,
                        Position = PositionInReels(icon.Reel, icon.Line)
                    });
                var control = (ControlNode)prize.Children[0];
                if (control == null) continue;
                control.PostStateMachineEvent("idle");
            }
            
            _stickedPrizes.AddRange(targetPrizes);
        }

        /// <summary>
        /// Removes the entity and the drawable entry with iconId at each given cell. The drawable
        /// entry is matched by id and pixel position. When collectionToRemove is given, the cell is
        /// also dropped from that tracking list, so a later Stick call can add it again.
        /// </summary>
        private void UnstickIconsCollection(List<IconIndex> collectionToRemove, List<IconIndex> iconsToUnstick, int iconId)
        {
            var reelEngine = MultiEnviroment.MultiReelEngines.ReelEngines[StickyEngineIndex];
            
            reelEngine.IconModel.Icon(iconId, true);
            
            foreach (var prizeIcon in iconsToUnstick)
            {
                reelEngine.EntitiesEngine.RemoveStickyWildEntity(prizeIcon.Line, prizeIcon.Reel, iconId);
                _stickyIconsScene.DrawableIcons.RemoveAll(item => item.Id == iconId && item.Position.Equals(PositionInReels(prizeIcon.Reel, prizeIcon.Line)));
                collectionToRemove?.Remove(prizeIcon);
            }
        }

        /// <summary>
        /// Backgrounds are placed only under gold cells, in the separate background scene, and all
        /// of them share one icon node.
        /// </summary>
        private void StickBackgrounds(List<IconIndex> bacgroundsToStick)
        {
            var targetBackgrounds = GetExceptedArray(bacgroundsToStick, _stickedBackgrounds);

            if (targetBackgrounds == null || !targetBackgrounds.Any()) return;

            var reelEngine = MultiEnviroment.MultiReelEngines.ReelEngines[StickyEngineIndex];
            var background = reelEngine.IconModel.Icon(RedRoseBackgroundId);
            background.DrawOrder = StickyBackDrawOrder;
            
            _stickyBackgroundsIconsScene.Node.Active = true;
            _stickyBackgroundsIconsScene.Node.Visible = true;
            foreach (var icon in targetBackgrounds)
            {
                reelEngine.CreateStickyWildIconEntity(icon.Reel, icon.Line, RedRoseBackgroundId);
                _stickyBackgroundsIconsScene.DrawableIcons.Add(new IconsInfo
                {
                    Icon = background,
                    Id = RedRoseBackgroundId,
                    Position = PositionInReels(icon.Reel, icon.Line)
                });
            }
            
            _stickedBackgrounds.AddRange(targetBackgrounds);
        }

        /// <summary>
        /// Like the gold path, all red roses share one icon node, and only cells missing from
        /// _redStickedIcons are added.
        /// </summary>
        private void StickRedIcons(List<IconIndex> redIconsToStick)
        {
            var iconsToStick = GetExceptedArray(redIconsToStick, _redStickedIcons);

            if (iconsToStick == null || !iconsToStick.Any()) return;

            var reelEngine = MultiEnviroment.MultiReelEngines.ReelEngines[StickyEngineIndex];

            _stickyIconsScene.Node.Active = true;
            _stickyIconsScene.Node.Visible = true;
            reelEngine.IconModel.Icon(RedRoseBackgroundId);
            var icon = reelEngine.IconModel.Icon(RedRoseId);
            
            foreach (var redIcon in iconsToStick)
            {
                reelEngine.CreateStickyWildIconEntity(redIcon.Reel, redIcon.Line, RedRoseId);
                icon.DrawOrder = RedRoseDrawOrder;
                _stickyIconsScene.DrawableIcons.Add(new IconsInfo
                {
                    Icon = icon,
                    Id = RedRoseId,
                    Position =  PositionInReels(redIcon.Reel, redIcon.Line)
                });
            }
            
            _redStickedIcons.AddRange(iconsToStick);
        }

        /// <summary>
        /// Lets outside code turn Run on or off for following spins.
        /// </summary>
        public void SetRunMode(bool run)
        {
            _isNeedRun = run;
        }

        /// <summary>
        /// The method returns to its caller at its first await. The awaiter lets the caller wait
        /// for completion: one reference is taken after the early exits, and it is released exactly
        /// once.
        /// </summary>
        public async void Run(Awaiter<bool> awaiter)
        {
            if (!_isNeedRun) return;
            
            var current = GameStateMachine.Stop.CurrentResponse;
            var previous = GameStateMachine.Stop.PreviousResponse;

            // When neither response is in respins, there is nothing to stick.
            if (current.ReSpinCount == 0 && previous.ReSpinCount == 0) return;

            // True on the spin that starts respins (previous 0, current for example 3). Gold roses
            // then appear directly, without the red-to-gold animation.
            bool skipTransform = current.ReSpinCount > 0 && previous.ReSpinCount == 0;

            var allPrizes = SpinResult.FindRestoredIcons();
            // A retrigger is either a respin count that did not drop while respins were already
            // running, such as 2 then 3, or every cell holding a prize. For example, 5 reels by 3
            // lines with 15 prizes counts as a retrigger.
            _isRetrigger = (current.ReSpinCount >= previous.ReSpinCount && previous.ReSpinCount > 0 ) || allPrizes.Count == MachineEnvironment.ReelConfig.ReelCount * MachineEnvironment.ReelConfig.LineCount;

            StickPrizes(allPrizes);
            
            var goldIconsCollection = _lineBorderComponent.FindLockedIcons(SpinResult);

            // A null locked set ends the sticky state at once, before any awaiter reference is
            // taken.
            if (goldIconsCollection == null)
            {
                UnStickIcons();
                _isNeedRun = false;
                return;
            }

            var goldIcons = goldIconsCollection.SelectMany(item => item).ToList();
            
            awaiter?.AddRef();

            // Red cells are prizes that are not locked. Landing runs only when at least one
            // exists.
            var redIcons = GetExceptedArray(allPrizes, goldIcons);

            if (redIcons.Any())
            {
                GetExceptedArray(redIcons, _redStickedIcons);
                // Locked cells not yet gold also play the landing animation, together with the new
                // red roses.
                var iconsToRemove = GetExceptedArray(goldIcons, _goldStickedIcons);
                await _stickIconsActionLauncher.StartActionAsync(GetLandingAction(redIcons, iconsToRemove));
                StickRedIcons(redIcons);
            }
            
            await StickGoldIconsAsync(goldIcons, skipTransform);
            StickBackgrounds(goldIcons);

            // When no prize value changed, the awaiter is released here, because the action list
            // then holds only an empty wait. Otherwise its final action releases it.
            if (!GetPrizesToAnim(goldIcons).Any())
            {
                awaiter?.Release();
            }

            await _stickIconsActionLauncher.StartActionsAsync(GetAnimPrizesActions(goldIcons, awaiter));

            // The spin that ends respins (previous above 0, current 0) shows its animations first
            // and then clears all sticky icons.
            if (current.ReSpinCount == 0 && previous.ReSpinCount > 0)
            {
                UnStickIcons();
                _isNeedRun = false;
            }
        }

        private int GetIconId(IconIndex icon)
        {
            var index = icon.Line * MachineEnvironment.ReelConfig.ReelCount + icon.Reel;
            var id = Slot155Helper.DigitStickyIcons[index];
            var drawableIndex = icon.DrawableIndex;

            if (Slot155Helper.JackpotStickyIconsIds.Contains(drawableIndex))
            {
                drawableIndex = Slot155Helper.RoseStickyIconsIds.First();
            }

            _iconCashComponent.UpdateIconTexts(id, drawableIndex);

            return id;
        }
        
        /// <summary>
        /// Compares each prize with the entry stuck at the same cell, and returns the stuck entries
        /// whose DrawableIndex differs from the new result.
        /// </summary>
        private List<IconIndex> GetPrizesToAnim(List<IconIndex> prizes)
        {
            var toAnim  = new List<IconIndex>();
            foreach (var prize in prizes)
            {
                var index = _stickedPrizes.Find(p => p.Line == prize.Line && p.Reel == prize.Reel);

                if (prize.DrawableIndex != index.DrawableIndex)
                {
                    toAnim.Add(index);
                }
            }

            return toAnim;
        }
        
        /// <summary>
        /// Builds a sound trigger, then for each changed prize an update trigger, a wait and a step
        /// to the next text and back to idle. The list ends with the awaiter release. With nothing
        /// to animate, it holds a single zero-length wait and no release.
        /// </summary>
        private List<AbstractIntervalAction> GetAnimPrizesActions(List<IconIndex> prizes, Awaiter<bool> awaiter)
        {
            var prizesToAnim = GetPrizesToAnim(prizes);

            var actions = new List<AbstractIntervalAction>();

            if (!prizesToAnim.Any())
            {
                actions.Add(new EmptyIntervalAction(0));
                return actions;
            }
            
            actions.Add(new FuncIntervalAction(() =>
            {
                _prizeUpdateSound.PostStateMachineEvent("default");
                _prizeUpdateSound.PostStateMachineEvent("play");
            }));

            var animEngine = MultiEnviroment.MultiReelEngines.ReelEngines[StickyEngineIndex];
            // The wait between update and idle is taken from the update state of the first digit
            // icon, and the same duration is used for every cell.
            var animStateTransform = ((ControlNode) ((ContainerNode) animEngine.IconModel.Icon(Slot155Helper.DigitStickyIcons[0], true)).Children[0]).StateMachine.FindStateById("update");
            var animStateDuration = animStateTransform.EnterAction.DurationInMilliseconds;
            
            for (var i = 0; i < prizesToAnim.Count; i++)
            {
                // The loop variable i is shared by all iterations, so each lambda gets its own
                // copy. Otherwise every action would read prizesToAnim at the final value of i.
                var index = i;
                actions.Add(new FuncIntervalAction(() =>
                {
                    var iconId = GetIconId(new IconIndex(prizesToAnim[index].Reel, prizesToAnim[index].Line, prizesToAnim[index].DrawableIndex, true));
                    var iconControl = ((ControlNode)((ContainerNode)animEngine.IconModel.Icon(iconId, true)).Children[0]);
                    iconControl.PostStateMachineEvent("update");
                }));
                actions.Add(new EmptyIntervalAction(animStateDuration));
                actions.Add(new FuncIntervalAction(() =>
                {
                    var iconId = GetIconId(new IconIndex(prizesToAnim[index].Reel, prizesToAnim[index].Line, prizesToAnim[index].DrawableIndex, true));
                    // The text moves one step past the stuck value, and the stored DrawableIndex
                    // is bumped by one. A prize therefore advances one step per Run.
                    _iconCashComponent.SetIconNextStepDefaultText(iconId, prizesToAnim[index].DrawableIndex + 1);
                    var icon = _stickedPrizes.Find(p => p.Line == prizesToAnim[index].Line && p.Reel == prizesToAnim[index].Reel);
                    icon.DrawableIndex++;
                    var iconControl = ((ControlNode)((ContainerNode)animEngine.IconModel.Icon(iconId, true)).Children[0]);
                    iconControl.PostStateMachineEvent("idle");
                }));
            }

            actions.Add(new FuncIntervalAction(() =>
            {
                awaiter?.Release();
            }));
            
            return actions;
        }

        /// <summary>
        /// Places the shared landing rose on new red cells and not-yet-gold cells. It waits for the
        /// anticipation state's duration plus 100 ms while triggering that state and the landing
        /// sound. It then returns the node to default and removes the temporary landing entries.
        /// </summary>
        private AbstractIntervalAction GetLandingAction(List<IconIndex> iconsToAnim, List<IconIndex> goldIconsToAnim)
        {
            var actions = new List<AbstractIntervalAction>();
            var iconsToUnstick = new List<IconIndex>();

            var animEngine = MultiEnviroment.MultiReelEngines.ReelEngines[StickyEngineIndex];
            var stickyIcon = (ContainerNode)animEngine.IconModel.Icon(StickyLandingRoseId, true);
            var stickyIconControl = (ControlNode) stickyIcon.Children[0];
            var stickDuration = stickyIconControl.StateMachine.FindStateById("anticipation").EnterAction.DurationInMilliseconds + 100;

            _stickyIconsScene.Node.Active = true;
            _stickyIconsScene.Node.Visible = true;

            var createStickyLandingIcon = new FuncIntervalAction(() =>
            {
                foreach (var icon in iconsToAnim)
                {
                    // Cells that already have a red sticky rose skip the landing animation, so
                    // only newly landed roses play it.
                    if (!_redStickedIcons.Exists(item => item.Line == icon.Line && item.Reel == icon.Reel))
                    {
                        animEngine.CreateStickyWildIconEntity(icon.Reel, icon.Line, StickyLandingRoseId);
                        _stickyIconsScene.DrawableIcons.Add(new IconsInfo
                        {
                            Icon = stickyIcon,
                            Id = StickyLandingRoseId,
                            Position = PositionInReels(icon.Reel, icon.Line)
                        });
                        // The removal list is filled inside the action when it runs, and the later
                        // unstick action reads the same list.
                        iconsToUnstick.Add(new IconIndex(icon.Reel, icon.Line, StickyLandingRoseId, true));
                    }
                }

                foreach (var icon in goldIconsToAnim)
                {
                    animEngine.CreateStickyWildIconEntity(icon.Reel, icon.Line, StickyLandingRoseId);
                    _stickyIconsScene.DrawableIcons.Add(new IconsInfo
                    {
                        Icon = stickyIcon,
                        Id = StickyLandingRoseId,
                        Position = PositionInReels(icon.Reel, icon.Line)
                    });
                    iconsToUnstick.Add(new IconIndex(icon.Reel, icon.Line, StickyLandingRoseId, true));
                }
            });
            var unstickLandingIcon = new FuncIntervalAction(() =>
            {
                UnstickIconsCollection(null, iconsToUnstick, StickyLandingRoseId);
            });

            actions.Add(new EmptyIntervalAction(stickDuration));
            actions.Add(new FuncIntervalAction(() => { stickyIconControl.PostStateMachineEvent("anticipation"); }));
            actions.Add(new FuncIntervalAction(() =>
            {
                _rosesLandingSound.Stop();
                _rosesLandingSound.Play();
            }));
            var returnDefaultState = new FuncIntervalAction(() => { stickyIconControl.PostStateMachineEvent("default"); });
            
            return new SequenceInterval(
                createStickyLandingIcon,
                new ParallelInterval(actions),
                returnDefaultState,
                unstickLandingIcon
            );
        }

        /// <summary>
        /// Places the shared transform rose over the red cells to replace and over every gold cell.
        /// It removes the red roses underneath and plays red2gold with its sound for the state's
        /// duration plus 100 ms. It then resets the node and removes the temporary transform
        /// entries.
        /// </summary>
        private AbstractIntervalAction GetRoseTransformAction(List<IconIndex> goldIconsToStick, List<IconIndex> redIconsToUnstick, int iconId)
        {
            var actions = new List<AbstractIntervalAction>();
            var transformRosesToUnstick = new List<IconIndex>();

            var animEngine = MultiEnviroment.MultiReelEngines.ReelEngines[StickyEngineIndex];
            var stickyTransformIcon = (ContainerNode)animEngine.IconModel.Icon(StickyRedToGoldRoseId, true);
            var stickyIconControl = (ControlNode) stickyTransformIcon.Children[0];
            var stickDuration = stickyIconControl.StateMachine.FindStateById("red2gold").EnterAction.DurationInMilliseconds + 100;

            _stickyIconsScene.Node.Active = true;
            _stickyIconsScene.Node.Visible = true;

            var createStickyTransformIcon = new FuncIntervalAction(() =>
            {
                if (redIconsToUnstick != null && redIconsToUnstick.Any())
                {
                    foreach (var icon in redIconsToUnstick)
                    {
                        animEngine.CreateStickyWildIconEntity(icon.Reel, icon.Line, StickyRedToGoldRoseId);
                        _stickyIconsScene.DrawableIcons.Add(new IconsInfo
                        {
                            Icon = stickyTransformIcon,
                            Id = StickyRedToGoldRoseId,
                            Position = PositionInReels(icon.Reel, icon.Line)
                        });
                        transformRosesToUnstick.Add(new IconIndex(icon.Reel, icon.Line, StickyRedToGoldRoseId, true));
                    }
                }

                foreach (var icon in goldIconsToStick)
                {
                    animEngine.CreateStickyWildIconEntity(icon.Reel, icon.Line, StickyRedToGoldRoseId);
                    _stickyIconsScene.DrawableIcons.Add(new IconsInfo
                    {
                        Icon = stickyTransformIcon,
                        Id = StickyRedToGoldRoseId,
                        Position = PositionInReels(icon.Reel, icon.Line)
                    });
                    transformRosesToUnstick.Add(new IconIndex(icon.Reel, icon.Line, StickyRedToGoldRoseId, true));
                }
            });
            // Runs directly after the transform icons appear and before the animation, so that the
            // static red rose does not remain visible under the transform.
            var unstickTransformIcon = new FuncIntervalAction(() =>
            {
                if (redIconsToUnstick != null && redIconsToUnstick.Any())
                {
                    UnstickIconsCollection(_redStickedIcons, redIconsToUnstick, RedRoseId);
                }
            });
                
            var unstickStickyTransformIcon = new FuncIntervalAction(() =>
            {
                UnstickIconsCollection(null, transformRosesToUnstick, StickyRedToGoldRoseId);
            });

            actions.Add(new EmptyIntervalAction(stickDuration));
            actions.Add(new FuncIntervalAction(() =>
            {
                _rosesTransformSound.PostStateMachineEvent("default");
                _rosesTransformSound.PostStateMachineEvent("play");
                stickyIconControl.PostStateMachineEvent("red2gold");
            }));
            var returnDefaultState = new FuncIntervalAction(() => { stickyIconControl.PostStateMachineEvent("default"); });

            // Order matters: add transform icons, drop red roses, animate, reset state, remove
            // transform icons. StickGoldIconsAsync places the final gold roses after this sequence
            // completes.
            return new SequenceInterval(
                createStickyTransformIcon,
                unstickTransformIcon,
                new ParallelInterval(actions),
                returnDefaultState,
                unstickStickyTransformIcon
            );
        }
        
        protected Vector2D PositionInReels(int reelIndex, int lineIndex)
        {
            return new Vector2D(MachineEnvironment.ReelConfig.SymbolSize.X * reelIndex, MachineEnvironment.ReelConfig.SymbolSize.Y * lineIndex);
        }

        public void UnStickIcons()
        {
            // Returns early when all four tracking lists are empty, so repeated calls cost
            // nothing.
            if (!_goldStickedIcons.Any() && !_redStickedIcons.Any() && !_stickedBackgrounds.Any() && !_stickedPrizes.Any()) return;
            
            // All gold entries share one node, so resetting the first initialized one returns
            // every gold rose to default. That is why the loop breaks after it.
            foreach (var icon in _stickyIconsScene.DrawableIcons)
            {
                var control = (ControlNode)((ContainerNode)icon.Icon).Children[0];

                if (icon.Id == GoldStickyRoseId && control.IsInitialized)
                {
                    control.PostStateMachineEvent("default");
                    break;
                }
            }

            _stickyIconsScene.DrawableIcons.Clear();
            _stickyIconsScene.Node.Visible = false;
            _stickyIconsScene.Node.Active = false;
            _stickyBackgroundsIconsScene.DrawableIcons.Clear();
            _stickyBackgroundsIconsScene.Node.Visible = false;
            _stickyBackgroundsIconsScene.Node.Active = false;
            
            var reelEngine = MultiEnviroment.MultiReelEngines.ReelEngines[StickyEngineIndex];
            reelEngine.StopAllAnimations();
            // Removes every sticky entity on engine 4, including temporary landing or transform
            // ones, before the tracking lists are cleared.
            reelEngine.EntitiesEngine.RemoveAllStickyIconEntities();
            
            _goldStickedIcons.Clear();
            _redStickedIcons.Clear();
            _stickedBackgrounds.Clear();
            _stickedPrizes.Clear();
        }

        public override void Unload(LoadContext context)
        {
            // Clears all sticky icons and entities before the base unload.
            UnStickIcons();
            base.Unload(context);
        }
    }
}
