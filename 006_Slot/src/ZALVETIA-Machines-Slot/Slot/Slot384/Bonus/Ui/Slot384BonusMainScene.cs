/*
 * Drives the visuals of a pick bonus: a board of prize cells, jackpot panels, pick buttons, a
 * character that moves between placeholders, a progress meter and a win box. InitScene must run
 * first, because it resolves every node that later calls use and wires the button clicks. InitData
 * must run before any method that reads the bet or _config. A click on a pick button is reported
 * only as an index through ButtonClicked. The caller then drives each step through the public
 * methods, which return either awaitable tasks or interval actions that the caller composes and
 * runs itself. _pickHistory is the one piece of game state kept here; it stops random glows from
 * landing on buttons already picked.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.ExternalBonusGame;
using ZALVETIA.Common.UI.UserInterface.ExternalBonusGame.Bonus281;
using ZALVETIA.Common.UI.UserInterface.Popups;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.Bonus;
using TelmeRia.Slot.Slot.Slot384.Bonus.DataProviders;
using TelmeRia.Slot.Slot.Slot384.Configs;
using TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones.Data;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot384.Bonus.Ui
{
    [NotUniquePerMoment(1)]
    [SlotResource("slot/popups/miniGame/bonusGame.object")]
    public class Slot384BonusMainScene : PopupV3Layout<ExternalBonusGameScreenResult>
    {
        /// <summary>
        /// Patterns that contain {0} go to FindAllByPattern to collect numbered nodes. The
        /// resulting lists are indexed elsewhere by board cell, color index, pick count or chip
        /// position.
        /// </summary>
        private const string PrizePattern = "prize_{0}";
        private const string JackpotPanelPattern = "jackpot_{0}";
        private const string MiniGameNodeId = "miniGame";
        private const string RewardNodeId = "reward";
        private const string DoubledPrizeValueId = "value_doubled";
        private const string PickButtonsNodeIdPattern = "item_{0}";
        private const string PickBoardNodeId = "items";
        private const string ValueTextNodeId = "value";
        private const string PrizeMultiplierTextNodeId = "multiplier_value_doubled";
        private const string JackpotDoubledMultiplierText = "jp_multiplier_value_doubled";
        private const string GreenIntroNodeId = "green_intro";
        private const string RedIntroNodeId = "red_intro";
        private const string WinBoxTextNodeId = "win_text";
        private const string CharacterNodeId = "Character";
        private const string CharacterPlaceholderContainerNode = "CharacterPositionsPlaceholders";
        private const string CharacterPlaceholderPattern = "position_{0}";
        private const string ArrowNodeId = "arrow";
        private const string TargetBowlsPatternId = "target_{0}";
        private const string ProgressHitPattern = "hit_{0}";
        private const string FlyParticlesNodeId = "FlyParticles";
        private const string CharacterPlaceholder = "CharacterPlaceHolder";
        private const string MegaMeeterNodeId = "ProgressBarController";
        private const string MegaMeeterHoldersPattern = "ProgressBarFlyHolder_{0}";
        /// <summary>
        /// UpdateMegaMeeterAnim compares the pick count with MegaMeeterThreshold. When the count
        /// equals 8, it also plays the "anim_9" state right after "anim_8".
        /// </summary>
        private const int MegaMeeterThreshold = 8;
        private const int MegaMeeterAnimThreshold = 9;
        private const string ChipsContainerPattern = "chip_origin_{0}";
        private const string WinPopupNodeId = "JackpotsWinAnim";
        private const string MegaWinAnimationId = "mega_win";
        private const string BowlsParentId = "bowls";
        private const string BowlHitSoundContainerId = "bowl_hit_sound";
        private const string BlueLightSoundId = "blue_light_sound";
        private const string GameBackgroundSoundId = "reels_spin_3";
        /// <summary>
        /// InitBoard posts this state to every reward node, which resets each cell before its value
        /// text is written.
        /// </summary>
        private const string DefaultPrizeValue = "prize_0";
        private const string JpValue = "jp_value";
        private const string MegaJackpotUiPanel = "jackpot_panel";
        /// <summary>
        /// LightShowAnimation builds cell indices 0 to 24 from this value, so _boardNodes must hold
        /// at least 25 entries.
        /// </summary>
        private const int GridSize = 25;
        /// <summary>
        /// InitData sets this bet, and GetPrizeValue multiplies it by each reward amount to produce
        /// the coin text on a cell.
        /// </summary>
        private long _currentBetValue;
        private List<ControlNode> _boardNodes;
        private List<ControlNode> _jackpotPanelNodes;
        private List<ButtonNode> _pickButtons;
        private ControlNode _miniGameNode;
        private ControlNode _pickBoardNode;
        private ControlNode _greenIntro;
        private ControlNode _redIntro;
        private ControlNode _hamster;
        private List<ContainerNode> _hamsterPositionPlaceholdes;
        private BitmapTextNode _winBoxText;
        private Slot384MainConfig _config;

        private List<ContainerNode> _targetHolders;
        private List<ControlNode> _hitHolders;
        private List<ContainerNode> _megaMeeterHolders;
        /// <summary>
        /// Holds the button indices already picked. SetPickHistory appends to it,
        /// RefreshPickHistory replaces it, and GlowRandomButtonsAsync leaves these indices out.
        /// RevealPick does not add to it.
        /// </summary>
        private readonly List<int> _pickHistory = new List<int>();
        private ControlNode _flyParticles;
        private ControlNode _megaMeeterNode;
        private ControlNode _winPopupNodeId;
        private List<ContainerNode> _chips;
        private ContainerNode _megaJackpotControlNode;
        private ControlNode _megaWinAnimationNode;
        private ControlNode _progressionBowlsParent;
        public ControlNode ProgressionBowlsParent => _progressionBowlsParent;
        private SoundPlayerNode _bowlHitSound;
        private SoundPlayerNode _blueLightSound;
        private SoundPlayerNode _backgroundSound;
        /// <summary>
        /// Raised with the zero-based index of the clicked button in _pickButtons.
        /// </summary>
        public event Action<int> ButtonClicked;

        public Slot384BonusMainScene(ContainerNode node) : base(node)
        {
        }

        /// <summary>
        /// Every lookup is synchronous, so the token is checked only once, before any work, and the
        /// returned task is already complete. Subscribe adds a fresh handler to each button on
        /// every call, so call this once per scene; a second call would raise ButtonClicked twice
        /// per click.
        /// </summary>
        public Task InitScene(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            _miniGameNode = _sceneObject.FindById<ControlNode>(MiniGameNodeId);
            _pickBoardNode = _sceneObject.FindById<ControlNode>(PickBoardNodeId);
            _boardNodes = _sceneObject.FindAllByPattern<ControlNode>(PrizePattern);
            _jackpotPanelNodes = _sceneObject.FindAllByPattern<ControlNode>(JackpotPanelPattern);
            _pickButtons = _sceneObject.FindAllByPattern<ButtonNode>(PickButtonsNodeIdPattern);
            _greenIntro = _sceneObject.FindById<ControlNode>(GreenIntroNodeId);
            _redIntro = _sceneObject.FindById<ControlNode>(RedIntroNodeId);
            _winBoxText = _sceneObject.FindById<BitmapTextNode>(WinBoxTextNodeId);
            _hamster = _sceneObject.FindById<ControlNode>(CharacterNodeId);
            _hamsterPositionPlaceholdes =
                _sceneObject.FindById<ContainerNode>(CharacterPlaceholderContainerNode)
                    .FindAllByPattern<ContainerNode>(CharacterPlaceholderPattern);
            _targetHolders = _sceneObject.FindAllByPattern<ContainerNode>(TargetBowlsPatternId);
            _hitHolders = _sceneObject.FindAllByPattern<ControlNode>(ProgressHitPattern);
            _flyParticles = _sceneObject.FindById<ControlNode>(FlyParticlesNodeId);
            _megaMeeterNode = _sceneObject.FindById<ControlNode>(MegaMeeterNodeId);
            _winPopupNodeId = _sceneObject.FindById<ControlNode>(WinPopupNodeId);
            _megaWinAnimationNode = _sceneObject.FindById<ControlNode>(MegaWinAnimationId);
            _progressionBowlsParent = _sceneObject.FindById<ControlNode>(BowlsParentId);
            _megaMeeterHolders = _sceneObject.FindAllByPattern<ContainerNode>(MegaMeeterHoldersPattern);
            _chips = _sceneObject.FindAllByPattern<ContainerNode>(ChipsContainerPattern);
            _megaJackpotControlNode = _sceneObject.FindById<ContainerNode>(MegaJackpotUiPanel);
            _bowlHitSound = _sceneObject.FindById<SoundPlayerNode>(BowlHitSoundContainerId);
            _blueLightSound = _sceneObject.FindById<SoundPlayerNode>(BlueLightSoundId);
            // Unlike the other two sounds, the background sound is looked up as a plain control
            // node and converted with ExtractSound.
            _backgroundSound = _sceneObject.FindById<ControlNode>(GameBackgroundSoundId).ExtractSound();
            Subscribe();
            return Task.CompletedTask;
        }

        private void Subscribe()
        {
            for (int i = 0; i < _pickButtons.Count; i++)
            {
                // The for loop variable is shared by all iterations. Without this copy, every
                // handler would report _pickButtons.Count instead of its own index.
                int index = i;
                _pickButtons[i].Clicked += () => { ButtonClicked?.Invoke(index); };
            }
        }

        public ContainerNode GetMegaJackpotUiControl()
        {
            return _megaJackpotControlNode;
        }

        public void InitData(Slot384BonusGameDataProvider dataProvider, Slot384MainConfig config)
        {
            _currentBetValue = dataProvider.CurrentBet;
            _config = config;
        }

        public Task GeneralBoard(string state, CancellationToken token) =>
            _miniGameNode.PostStateMachineEventAsync(state, token).WithCancellation(token);

        /// <summary>
        /// The cell index doubles as the key into prizes, so prizes needs an entry for every board
        /// node or the lookup throws. Each cell gets its reward reset, its value text written, and
        /// is then put in its "static" state.
        /// </summary>
        public void InitBoard(Dictionary<int, Slot384GridPositionRewardDto> prizes)
        {
            for (int i = 0; i < _boardNodes.Count; i++)
            {
                ControlNode board = _boardNodes[i];
                board.FindById<ControlNode>(RewardNodeId).PostStateMachineEvent(DefaultPrizeValue);
                board.FindById<BitmapTextNode>(ValueTextNodeId).TextLineRenderer.Text = GetPrizeValue(prizes[i]);
                board.PostStateMachineEvent("static");
            }
        }

        /// <summary>
        /// With a bet of 100 and a reward amount of 5, the product is 500, which is then shortened
        /// to at most 3 significant digits for display.
        /// </summary>
        private string GetPrizeValue(Slot384GridPositionRewardDto prize) =>
            (_currentBetValue * prize.Value.Amount).ToShortenedStringDigitsEx(3);

        /// <summary>
        /// GreenIntroAnimationConfig maps a board cell to a start delay. For config {3:0, 7:200},
        /// cell 3 starts its green intro at once and cell 7 after a delay of 200, while the overall
        /// green intro plays alongside both. The reward nodes switch to the multiplier state only
        /// in the second parallel step. That step starts after the slowest intro has finished.
        /// </summary>
        public AbstractIntervalAction PlayGreenIntroAnimation()
        {
            var list1 = new List<AbstractIntervalAction>();
            var list2 = new List<AbstractIntervalAction>();
            // source1 is the same list as list1, so the overall intro added after the loop joins
            // the first parallel step.
            List<AbstractIntervalAction> source1 = list1;
            foreach (KeyValuePair<int, int> pair in _config.PickBonusConfig.GreenIntroAnimationConfig)
            {
                ControlNode board = _boardNodes[pair.Key];
                var action1 = board.FindById<ControlNode>(RewardNodeId).PostStateMachineEventAndWait(
                    _config.PickBonusConfig.BoardItemRewardTypeMapping[Slot384RewardTypes.Multiplier]);
                list2.Add(action1);
                source1.Add(new SequenceInterval(new AbstractIntervalAction[2]
                {
                    new DelayAction(pair.Value),
                    board.PostStateMachineEventAndWait(GreenIntroNodeId)
                }));
            }

            source1.Add(_greenIntro.PostStateMachineEventAndWait("play"));
            return new SeriesAction(new ParallelInterval(list1), new ParallelInterval(list2));
        }

        /// <summary>
        /// Covers the same cells as the green intro. The amount goes into both the cell's
        /// multiplier text and the doubled multiplier text inside its reward node, so both views
        /// agree. The invariant culture keeps number formatting independent of the device locale.
        /// </summary>
        public void SetMultiplierTextValues(Dictionary<int, Slot384GridPositionRewardDto> data)
        {
            foreach (KeyValuePair<int, int> pair in _config.PickBonusConfig.GreenIntroAnimationConfig)
            {
                _boardNodes[pair.Key].FindById<BitmapTextNode>(PrizeMultiplierTextNodeId).TextLineRenderer.Text =
                    "x" + data[pair.Key].Value.Amount.ToString(CultureInfo.InvariantCulture);
                _boardNodes[pair.Key].FindById<ContainerNode>(RewardNodeId).FindById<BitmapTextNode>(
                    "reward_multiplier_value_doubled").TextLineRenderer.Text =
                    "x" + data[pair.Key].Value.Amount.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// The loop runs for the configured panel count, not for the number of nodes found. values
        /// must therefore hold keys 0 to N-1, and at least N panel nodes must exist.
        /// </summary>
        public void InitJackpotPanelValues(Dictionary<int, long> values)
        {
            for (int i = 0; i < _config.PickBonusConfig.NumberOfJackpotPanels; i++)
                _jackpotPanelNodes[i].FindById<BitmapTextNode>(ValueTextNodeId).TextLineRenderer.Text =
                    values[i].ToCommaSeparatedString();
        }

        public Task ShowPickScreenAsync(
            string state,
            CancellationToken token) =>
            _pickBoardNode.PostStateMachineEventAsync(state, token).WithCancellation(token);

        /// <summary>
        /// The candidates are the configured button indices minus those in _pickHistory. One of
        /// them is chosen at random and put in its "idle" state.
        /// </summary>
        public Task GlowRandomButtonsAsync(CancellationToken token)
        {
            List<int> list = _config.PickBonusConfig.ButtonNodeCollection.Except(_pickHistory).ToList();
            return _pickButtons[list.RandomElement()].PostStateMachineEventAsync("idle", token).WithCancellation(token);
        }

        /// <summary>
        /// Each tuple is matched to the cell with the same index. Item1 is the reward type, Item2
        /// the display text and Item3 whether the prize is doubled. The text is written first, and
        /// then ChangeNodeType picks the reward state.
        /// </summary>
        public void RestoreStaticBoard(List<Tuple<Slot384RewardTypes, string, bool>> data)
        {
            for (int i = 0; i < data.Count; i++)
            {
                ControlNode controlNode = _boardNodes[i];
                SetText(controlNode, data[i].Item1, data[i].Item2);
                ChangeNodeType(controlNode, data[i]);
            }
        }

        private void SetMultiplierText(ControlNode node, string value)
        {
            node.FindById<BitmapTextNode>("reward_multiplier_value_doubled").TextLineRenderer.Text = "x" + value;
        }

        /// <summary>
        /// A multiplier always writes its doubled multiplier text and posts the plain multiplier
        /// state, whatever Item3 holds. A jackpot or a coin prize posts its DoublePrizeMapping
        /// state when doubled and its normal mapping otherwise. Any other reward type leaves the
        /// reward node untouched.
        /// </summary>
        private void ChangeNodeType(ControlNode node, Tuple<Slot384RewardTypes, string, bool> data)
        {
            if (data.Item1 == Slot384RewardTypes.Multiplier)
            {
                SetMultiplierText(node, data.Item2);
                node.FindById<ControlNode>(RewardNodeId).PostStateMachineEvent(
                    _config.PickBonusConfig.BoardItemRewardTypeMapping[data.Item1]);
            }
            else
            {
                var controlNode = node.FindById<ControlNode>(RewardNodeId);
                // The jackpot check comes before the Coins check, so a type listed in
                // JackpotRewardTypes always takes the jackpot branch.
                if (IsJackpot(data.Item1))
                {
                    if (data.Item3)
                    {
                        string id = JackpotDoubledMultiplierText;
                        string str = "x" + data.Item2;
                        node.FindById<BitmapTextNode>(id).TextLineRenderer.Text = str;
                        controlNode.PostStateMachineEvent(_config.PickBonusConfig.DoublePrizeMapping[data.Item1]);
                    }
                    else
                        controlNode.PostStateMachineEvent(
                            _config.PickBonusConfig.BoardItemRewardTypeMapping[data.Item1]);
                }
                else if (data.Item1 == Slot384RewardTypes.Coins)
                {
                    if (data.Item3)
                    {
                        controlNode.FindById<BitmapTextNode>(DoubledPrizeValueId).TextLineRenderer.Text = data.Item2;
                        controlNode.PostStateMachineEvent(_config.PickBonusConfig.DoublePrizeMapping[data.Item1]);
                    }
                    else
                        controlNode.PostStateMachineEvent(
                            _config.PickBonusConfig.BoardItemRewardTypeMapping[data.Item1]);
                }
            }
        }

        private bool IsJackpot(Slot384RewardTypes type)
        {
            return _config.PickBonusConfig.JackpotRewardTypes.Contains(type);
        }

        private void SetText(
            ControlNode controlNode,
            Slot384RewardTypes type,
            string value)
        {
            controlNode.FindById<BitmapTextNode>(GetTextNodeId(type)).TextLineRenderer.Text = RewardValue(type, value);
        }

        /// <summary>
        /// For example, a Multiplier with value "3" becomes "x3", while coin text such as "500"
        /// passes through unchanged.
        /// </summary>
        private string RewardValue(Slot384RewardTypes type, string value)
        {
            return type == Slot384RewardTypes.Multiplier ? "x" + value : value;
        }

        /// <summary>
        /// Only Multiplier writes to the multiplier text node. Coins, jackpots and any other type
        /// all write to the "value" node.
        /// </summary>
        private string GetTextNodeId(Slot384RewardTypes type)
        {
            switch (type)
            {
                case Slot384RewardTypes.Coins:
                    return ValueTextNodeId;
                case Slot384RewardTypes.Multiplier:
                    return PrizeMultiplierTextNodeId;
                default:
                    return ValueTextNodeId;
            }
        }

        /// <summary>
        /// Sets the final text straight away without the counting animation, for restoring a board
        /// that is already in progress.
        /// </summary>
        public void RestoreWinBoxText(long winAmount)
        {
            _winBoxText.TextLineRenderer.Text = winAmount.ToCommaSeparatedString();
        }

        /// <summary>
        /// Moves the character under the placeholder at position. The null-conditional call covers
        /// a character that has no parent yet, or that FadeHamster has detached. The appear and
        /// glow states play one after the other.
        /// </summary>
        public async Task ShowHamsterAsync(
            int position,
            CancellationToken token)
        {
            ((ContainerNode) _hamster.Parent)?.RemoveChild(_hamster, default(ComponentRemoveMode));
            _hamsterPositionPlaceholdes[position].FindById<ContainerNode>(CharacterPlaceholder).AddChild(_hamster);
            await CharacterStateAsync("start_appear", token).WithCancellation(token);
            await CharacterStateAsync("start_glow", token).WithCancellation(token);
        }

        private Task CharacterStateAsync(string state, CancellationToken token) =>
            _hamster.PostStateMachineEventAsync(state, token).WithCancellation(token);

        /// <summary>
        /// The arrow state name is the color name, an underscore and the direction name, all in
        /// lowercase. It is posted to both the animated arrow and the static arrow so the two
        /// match. The button is disabled before its "win" state plays, but the index is not added
        /// to _pickHistory.
        /// </summary>
        public Task RevealPick(
            int pickId,
            KeyValuePair<Slot384BowlColor, Slot384PickDirection> direction,
            CancellationToken token)
        {
            var pickButton = _pickButtons[pickId];
            var node1 = pickButton.FindById<ControlNode>(ArrowNodeId);
            var node2 = pickButton.FindById<ControlNode>("arrow_static");
            node1.PostStateMachineEvent(direction.Key.ToString().ToLowerInvariant() + "_" +
                                        direction.Value.ToString().ToLowerInvariant());
            node2.PostStateMachineEvent(direction.Key.ToString().ToLowerInvariant() + "_" +
                                        direction.Value.ToString().ToLowerInvariant());
            DisableButton(pickButton);
            return _pickButtons[pickId].PostStateMachineEventAsync("win", token).WithCancellation(token);
        }

        private void DisableButton(ButtonNode button)
        {
            button.Disabled = true;
        }

        /// <summary>
        /// The direction state plays at the old placeholder before the move. The parent is cast and
        /// used without a null check, so the character must be attached, which means
        /// ShowHamsterAsync has run and FadeHamster has not run since. After the move, the spiral
        /// and glow states play in turn.
        /// </summary>
        public async Task MoveHamster(
            int position,
            KeyValuePair<Slot384BowlColor, Slot384PickDirection> direction,
            CancellationToken token)
        {
            await CharacterStateAsync(direction.Value.ToString().ToLowerInvariant(), token).WithCancellation(token);
            ((ContainerNode) _hamster.Parent).RemoveChild(_hamster, default(ComponentRemoveMode));
            _hamsterPositionPlaceholdes[position].FindById<ContainerNode>(CharacterPlaceholder).AddChild(_hamster);
            await CharacterStateAsync("start_spiral", token).WithCancellation(token);
            await CharacterStateAsync("start_glow", token).WithCancellation(token);
        }

        /// <summary>
        /// Plays the direction name with a "_lose" suffix and then detaches the character. After
        /// this, only ShowHamsterAsync can place it again safely.
        /// </summary>
        public async Task FadeHamster(
            KeyValuePair<Slot384BowlColor, Slot384PickDirection> direction,
            CancellationToken token)
        {
            await CharacterStateAsync(direction.Value.ToString().ToLowerInvariant() + "_lose", token)
                .WithCancellation(token);
            ((ContainerNode) _hamster.Parent).RemoveChild(_hamster, default(ComponentRemoveMode));
        }

        /// <summary>
        /// Appends to _pickHistory without clearing it first, so calling this twice with the same
        /// history adds duplicate entries. Only the animated arrow gets its state here, not
        /// "arrow_static". Every "win" animation starts at once, and the returned task finishes
        /// when all of them have ended.
        /// </summary>
        public Task SetPickHistory(List<Slot384PickItemDto> history, CancellationToken token)
        {
            var source = new List<Task>();
            foreach (Slot384PickItemDto pick in history)
            {
                _pickHistory.Add(pick.Position);
                var pickButton = _pickButtons[pick.Position];
                pickButton.FindById<ControlNode>(ArrowNodeId).PostStateMachineEvent(
                    pick.Color.ToString().ToLowerInvariant() + "_" + pick.Direction.ToString().ToLowerInvariant());
                DisableButton(pickButton);
                source.Add(_pickButtons[pick.Position].PostStateMachineEventAsync("win", token).WithCancellation(token));
            }

            return Task.WhenAll(source).WithCancellation(token);
        }

        /// <summary>
        /// Particles fly from the picked button to the target holder for colorIndex over the given
        /// duration.
        /// </summary>
        public AbstractIntervalAction GetFlyAnimation(int position,
            int colorIndex,
            int duration) =>
            new BonusFlyAction(_flyParticles, _pickButtons[position], _targetHolders[colorIndex], duration);

        /// <summary>
        /// Replaces the recorded picks without changing any button visuals.
        /// ResetPickSelectionScreen relies on this method to clear the picks it does not clear
        /// itself.
        /// </summary>
        public void RefreshPickHistory(List<Slot384PickItemDto> history)
        {
            _pickHistory.Clear();
            foreach (Slot384PickItemDto pick in history)
                _pickHistory.Add(pick.Position);
        }

        /// <summary>
        /// The state name is the given prefix with "_particles" appended.
        /// </summary>
        public void AnimateFlyParticles(string state)
        {
            _flyParticles.PostStateMachineEvent(state + "_particles");
        }

        /// <summary>
        /// The hit sound is started by an instant action that runs in parallel, so it fires as the
        /// holder's "play" animation begins.
        /// </summary>
        public AbstractIntervalAction GetHitAction(int colorIndex)
        {
            return new ParallelInterval(new FuncIntervalAction(() => _bowlHitSound.Play()),
                _hitHolders[colorIndex].PostStateMachineEventAndWait("play"));
        }

        /// <summary>
        /// The displayed value is AdditionalMultiplier times Amount. For example, 2 times 3 shows
        /// "x6".
        /// </summary>
        public Task AddMultiplierToHamsterAsync(
            Slot384GridPositionRewardValue value,
            CancellationToken token)
        {
            var totalMultiplier = value.AdditionalMultiplier * value.Amount;
            _hamster.FindById<BitmapTextNode>(PrizeMultiplierTextNodeId).TextLineRenderer.Text =
                "x" + totalMultiplier.ToString(CultureInfo.InvariantCulture);
            return _hamster.FindById<ControlNode>("multiplier_character")
                .PostStateMachineEventAsync("show_multiplier", token).WithCancellation(token);
        }

        public Task RemoveMultiplierFromHamsterAsync(CancellationToken token) =>
            _hamster.FindById<ControlNode>("multiplier_character").PostStateMachineEventAsync("default", token)
                .WithCancellation(token);

        /// <summary>
        /// A count of 5 plays "anim_5". A count of 8 plays "anim_8" and then "anim_9" in sequence.
        /// </summary>
        public AbstractIntervalAction UpdateMegaMeeterAnim(int pickHistoryCount)
        {
            var list = new List<AbstractIntervalAction>();
            list.Add(_megaMeeterNode.PostStateMachineEventAndWait("anim_" + pickHistoryCount));
            if (pickHistoryCount == MegaMeeterThreshold)
                list.Add(_megaMeeterNode.PostStateMachineEventAndWait("anim_" + MegaMeeterAnimThreshold));
            return new SequenceInterval(list);
        }

        /// <summary>
        /// Jumps straight to the "static_" state for the count, with no animation.
        /// </summary>
        public void RestoreMegaMeeter(int pickHistoryCount)
        {
            _megaMeeterNode.PostStateMachineEvent("static_" + pickHistoryCount);
        }

        /// <summary>
        /// Both lists are indexed directly, so position must be a valid chip index and
        /// pickHistoryCount a valid meter holder index.
        /// </summary>
        public AbstractIntervalAction GetFlyAnimationToMegaMeeter(
            int position,
            int pickHistoryCount,
            int particleFlyDuration)
        {
            return new BonusFlyAction(_flyParticles, _chips[position], _megaMeeterHolders[pickHistoryCount],
                particleFlyDuration);
        }

        /// <summary>
        /// For each configured cell, a delayed sequence runs in this order: the jp_value node shows
        /// the reward type, the cell plays its red intro, the reward node switches to that type,
        /// and the cell returns to "static". All cell sequences run in parallel with the overall
        /// red intro. rewards needs an entry for every configured cell.
        /// </summary>
        public AbstractAction PlayRedIntroAnimation(Dictionary<int, Slot384RewardTypes> rewards)
        {
            var list1 = new List<AbstractIntervalAction>();
            List<AbstractIntervalAction> source1 = list1;
            foreach (KeyValuePair<int, int> pair in _config.PickBonusConfig.RedIntroAnimationConfig)
            {
                var delay = new DelayAction(pair.Value);
                var action1 = _boardNodes[pair.Key].FindById<ControlNode>(JpValue)
                    .PostStateMachineEventAndWait(_config.PickBonusConfig.BoardItemRewardTypeMapping[rewards[pair.Key]]);
                var action2 = _boardNodes[pair.Key].PostStateMachineEventAndWait(RedIntroNodeId);
                var action3 = _boardNodes[pair.Key].FindById<ControlNode>(RewardNodeId)
                    .PostStateMachineEventAndWait(
                        _config.PickBonusConfig.BoardItemRewardTypeMapping[rewards[pair.Key]]);
                var action4 = _boardNodes[pair.Key].PostStateMachineEventAndWait("static");
                source1.Add(new SequenceInterval(delay, action1, action2, action3, action4));
            }

            source1.Add(_redIntro.PostStateMachineEventAndWait("play"));
            return new ParallelInterval(list1);
        }

        /// <summary>
        /// The exact value is written after the animation, so the box ends on winAmount and does
        /// not stay on the last interpolated frame.
        /// </summary>
        public async Task ShowIncreaseWinAsync(
            long oldAmount,
            long winAmount,
            CancellationToken token)
        {
            await FramePulse.StartActionAsync(CreateCountingAnimation(oldAmount, winAmount), token);
            SetTotalWin(winAmount);
        }

        /// <summary>
        /// Interpolates linearly from from to to over the configured duration and writes each value
        /// it passes through. From 1000 to 2000, the halfway point shows 1500.
        /// </summary>
        private AbstractIntervalAction CreateCountingAnimation(long from, long to)
        {
            return new InterpolateIntervalAction<double>().WithValues(from, to)
                .WithDuration(_config.PickBonusConfig.WinBoxAnimationDuration)
                .WithInterpolateFunction(MathHelper.LinearDoubleInterpolationDelegate)
                .WithAction(SetTotalWin);
        }

        private void SetTotalWin(double value)
        {
            _winBoxText.TextLineRenderer.Text = value.ToCommaSeparatedString();
        }

        /// <summary>
        /// The steps run in series. First, every cell in range loops "blue_intro_loop" together;
        /// range covers all 25 cells at the start and otherwise leaves out the player's cell. Next,
        /// the cells without a reward in data go "static" in random order, each 250 later than the
        /// one before. Last, the cells in data play one at a time and get their doubled prize. With
        /// the player on cell 12 and data keys {3, 8}, 24 cells loop, 22 cells settle at delays 0
        /// to 5250, and then cells 3 and 8 are revealed.
        /// </summary>
        public AbstractIntervalAction LightShowAnimation(
            Dictionary<int, KeyValuePair<Slot384RewardTypes, long>> data,
            int playerPosition,
            bool isStart)
        {
            List<int> range = Enumerable.Range(0, GridSize).ToList();
            if (!isStart)
                range = range.Except(new List<int> {playerPosition}).ToList();
            // data keys are not filtered by range, so a rewarded cell at the player's position is
            // still doubled, even though it skipped the loop.
            List<int> normalRewards = new List<int>(data.Keys);
            List<int> seconds = range.Except(normalRewards).ToList();
            List<AbstractIntervalAction> list1 = new List<AbstractIntervalAction>();
            foreach (int index in range)
                list1.Add(_boardNodes[index].PostStateMachineEventAndWait("blue_intro_loop"));
            List<AbstractIntervalAction> source1 = new List<AbstractIntervalAction>
            {
                new ParallelInterval(list1)
            };
            var list2 = new List<AbstractIntervalAction>();
            int delay = 0;
            // Drawing a random remaining index and then removing it gives each cell exactly one
            // slot in a random order.
            while (seconds.Any())
            {
                int index = seconds.RandomElement();
                ControlNode node = _boardNodes[index];
                list2.Add(new SeriesAction(new DelayAction(delay), new ParallelInterval(node
                        .PostStateMachineEventAndWait("static"),
                    new FuncIntervalAction(() => _blueLightSound.Play()))));
                delay += 250;
                seconds = seconds.Except(new List<int> {index}).ToList();
            }

            // Empty lists are skipped, so no empty parallel or sequence step is added when every
            // cell is rewarded or none is.
            if (list2.Any())
                source1.Add(new ParallelInterval(list2));
            var list3 = new List<AbstractIntervalAction>();
            while (normalRewards.Any())
            {
                int element = normalRewards.RandomElement();
                ControlNode node = _boardNodes[element];
                // node and element are declared inside the loop body, so each deferred
                // DoublePrizeByType call uses its own cell.
                list3.Add(new SeriesAction(
                    node.PostStateMachineEventAndWait("blue_intro"),
                    new FuncIntervalAction(() => { DoublePrizeByType(node, data[element]); }),
                    node.PostStateMachineEventAndWait("blue_static")));
                normalRewards = normalRewards.Except(new List<int> {element}).ToList();
            }

            if (list3.Any())
                source1.Add(new SequenceInterval(list3));
            return new SeriesAction(source1);
        }

        /// <summary>
        /// Posts the doubled state for the reward type, which must exist in DoublePrizeMapping. The
        /// text node is the doubled value for Coins, the doubled multiplier for Multiplier, and the
        /// jackpot multiplier for any other type. Coins show only the shortened amount; every other
        /// type gets an "x" prefix.
        /// </summary>
        private void DoublePrizeByType(
            ControlNode node,
            KeyValuePair<Slot384RewardTypes, long> reward)
        {
            node.FindById<ControlNode>(RewardNodeId)
                .PostStateMachineEvent(_config.PickBonusConfig.DoublePrizeMapping[reward.Key]);
            string id = reward.Key == Slot384RewardTypes.Coins ? DoubledPrizeValueId :
                reward.Key == Slot384RewardTypes.Multiplier ? "reward_multiplier_value_doubled" :
                JackpotDoubledMultiplierText;
            string str = reward.Key == Slot384RewardTypes.Coins ? reward.Value.ToShortenedStringDigitsEx(3) :
                "x" + reward.Value.ToShortenedStringDigitsEx(3);
            node.FindById<BitmapTextNode>(id).TextLineRenderer.Text = str;
        }

        /// <summary>
        /// Only the reward state is set here. No text is written and no animation plays.
        /// </summary>
        public void SetInitialJackpotPrizesOnBoard(Dictionary<int, Slot384RewardTypes> staticJackpotPositions)
        {
            foreach (KeyValuePair<int, Slot384RewardTypes> staticJackpotPosition in staticJackpotPositions)
                _boardNodes[staticJackpotPosition.Key].FindById<ControlNode>(RewardNodeId).PostStateMachineEvent(
                    _config.PickBonusConfig.BoardItemRewardTypeMapping[staticJackpotPosition.Value]);
        }

        /// <summary>
        /// An empty list returns an empty action so the caller can still chain it. Otherwise all
        /// reveals start together. After that, the buttons go "dimmed" in parallel with a fixed
        /// delay of 3000, so the second step lasts at least that long.
        /// </summary>
        public AbstractIntervalAction RevealAllUnpickedItems(
            List<Tuple<int, Slot384BowlColor, Slot384PickDirection>> data,
            CancellationToken token)
        {
            if (!data.Any())
                return new EmptyIntervalAction();
            var source1 = new List<AbstractIntervalAction>();
            foreach (Tuple<int, Slot384BowlColor, Slot384PickDirection> tuple in data)
            {
                Tuple<int, Slot384BowlColor, Slot384PickDirection> pick = tuple;
                source1.Add(new FuncIntervalAction(() =>
                    RevealPick(pick.Item1, new KeyValuePair<Slot384BowlColor, Slot384PickDirection>(pick.Item2, pick.Item3), token)));
            }

            var source2 = new List<AbstractIntervalAction>();
            // Only the position is needed for dimming, so the color and direction are discarded.
            foreach (var (item1, _, _) in data)
                source2.Add(_pickButtons[item1].PostStateMachineEventAndWait("dimmed"));
            return new SequenceInterval(new ParallelInterval(source1), new ParallelInterval(new DelayAction(3000),
                new ParallelInterval(source2)));
        }

        /// <summary>
        /// Both text layers get the same formatted value, and animType selects which popup
        /// animation state to play.
        /// </summary>
        public Task ShowWinPopupAsync(double winValue, string animType, CancellationToken token)
        {
            _winPopupNodeId.FindById<LayeredBitmap2TextNode>("popup_win_text").TextRenderer.Text =
                winValue.ToCommaSeparatedString();
            _winPopupNodeId.FindById<LayeredBitmap2TextNode>("popup_win_text_multiplied").TextRenderer.Text =
                winValue.ToCommaSeparatedString();
            return _winPopupNodeId.PostStateMachineEventAsync(animType, token).WithCancellation(token);
        }

        /// <summary>
        /// Runs in series: the character hides, then the configured cells play their delayed mega
        /// transitions together with the mega win animation, then a step that holds only an empty
        /// action, and finally the character returns with its spiral state. The two character
        /// actions are built in advance but run only at their places in the series.
        /// </summary>
        public AbstractIntervalAction ChangeBoardToMegaAnimation()
        {
            var list1 = new List<AbstractIntervalAction>();
            var list2 = new List<AbstractIntervalAction> {new EmptyIntervalAction()};
            List<AbstractIntervalAction> source1 = list1;
            AbstractIntervalAction hideHamster = HideHamster();
            AbstractIntervalAction revealHamster = RevealHamster();
            foreach (KeyValuePair<int, int> pair in _config.PickBonusConfig.MegaWinIntroAnimationConfig)
            {
                var action1 = _boardNodes[pair.Key].FindById<ControlNode>(JpValue)
                    .PostStateMachineEventAndWait(_config.PickBonusConfig.BoardItemRewardTypeMapping[Slot384RewardTypes.Mega]);
                var action2 = _boardNodes[pair.Key].PostStateMachineEventAndWait(RedIntroNodeId);
                source1.Add(new SequenceInterval(new DelayAction(pair.Value), action1, action2));
            }

            source1.Add(_megaWinAnimationNode.PostStateMachineEventAndWait("play"));
            return new SeriesAction(hideHamster, new ParallelInterval(list1), new ParallelInterval(list2), revealHamster);
        }

        private AbstractIntervalAction HideHamster() =>
            _hamster.PostStateMachineEventAndWait("empty");

        private AbstractIntervalAction RevealHamster() =>
            _hamster.PostStateMachineEventAndWait("start_spiral");

        /// <summary>
        /// Puts the meter in its "empty" state without animation.
        /// </summary>
        public void ResetMegaMeeter()
        {
            _megaMeeterNode.PostStateMachineEvent("empty");
        }

        /// <summary>
        /// Each button goes back to "up" and is enabled again. _pickHistory is left as it is.
        /// </summary>
        public void ResetPickSelectionScreen()
        {
            foreach (ButtonNode pickButton in _pickButtons)
            {
                pickButton.PostStateMachineEvent("up");
                pickButton.Disabled = false;
            }
        }

        /// <summary>
        /// Play and stop both act on the same sound node, so the stop action ends the loop that
        /// this action starts.
        /// </summary>
        public AbstractAction PlayBonusGameBackgroundSound()
        {
            return new PlaySoundLoopedAction(_backgroundSound);
        }

        public AbstractAction StopBonusGameBackgroundSound()
        {
            return new StopSoundAction(_backgroundSound);
        }
    }
}
