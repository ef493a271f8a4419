/*
 * Drives the bingo ticket display on the slot scene. Initialize resolves named scene nodes once;
 * after that, ticket data and event messages become state-machine events on the ticket cells,
 * counters and background. Fly animations move a shared marker node from a ball, cell or holder to
 * its target through an ActionLauncher. When the move finishes, they apply the resulting cell or
 * counter state. Win presentation asks BingoWinLineFinder for the winning cells and paces each
 * phase with BingoHelper.Wait and timings from IBingoConfig. Initialize must run before any other
 * member, because every node field and the launcher are set there.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.ReelEngineInfra.Systems;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.Slot171;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Entities;
using Monosyne.Ext;
using Monosyne.Ext.Actions.Move;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using ReelsEngine.Components;
using Slots.Common;
using Slots.Common.API.Model.Machine.Features;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot188.Bingo
{
    internal class BingoController
    {
        private readonly MachineEnvironment _environment;
        private readonly IBingoConfig _config;
        private readonly BingoHelper _helper;

        private const int DiamondsCount = 5;
        private const int TicketCellCount = 25;
        private const int BallPositionCount = 20;
        private const int CellsPerLine = 5;

        // scene constant
        private const string BingoId = "bingo";
        private const string BananaId = "banana";
        private const string TicketPrizeId = "prize";
        private const string TicketNumberId = "num";
        private const string CrossedStateId = "crossed";
        private const string InstantStateId = "INSTANT";
        private const string DiamondStateId = "diamond";
        private const string JackpotStateId = "jp_diamonds";
        private const string ChestAddStateId = "chest_add";
        private const string DiamondAddStateId = "diamond_add";
        private const string InstantAddStateId = "instant_add";
        private const string WinLineStateId = "win_line";
        private const string WinAddStateId = "win_add";
        private const string CollectiblesId = "collectibles";
        private const string BackgroundId = "background";
        private const string PrizeId = "prize_holder";
        private const string WinSoundId = "win_sound";

        // event message constant
        private const string MessageProgressive = "ADDITIONAL_PROGRESSIVE_CHEST";
        private const string MessageEventChest = "ADDITIONAL_NUMBER_CHEST";
        private const string MessageEventBingo = "INSTANT_BINGO";
        private const string MessageEventPrize = "INCREASE_PRIZE";
        private const string MessageEventDiamond = "DIAMOND_CELL";
        private const string MessageEventMark = "MARK_CELL";

        /// <summary>
        /// Ticket cells keyed by ticket position 0 to 24, filled from nodes "cell_0" to "cell_24".
        /// Ticket cell positions and win-line positions index into it directly.
        /// </summary>
        private readonly IDictionary<int, ControlNode> _cells = new Dictionary<int, ControlNode>();
        /// <summary>
        /// Ball nodes keyed by ball position 0 to 19, looked up on the whole scene rather than
        /// under the bingo node.
        /// </summary>
        private readonly IDictionary<int, AbstractNode> _balls = new Dictionary<int, AbstractNode>();
        /// <summary>
        /// Diamond holder nodes keyed 0 to 4; the n-th diamond flies to key n - 1.
        /// </summary>
        private readonly IDictionary<int, AbstractNode> _jackpots = new Dictionary<int, AbstractNode>();
        private readonly ReplaceableIconFactory _iconFactory = new ReplaceableIconFactory(5);

        private ActionLauncher _actionLauncher;
        private BingoWinLineFinder _winLineFinder;

        private ControlNode _bingo;
        private AbstractNode _bonus;
        private ControlNode _diamonds;
        private ControlNode _backgroundId;

        private ControlNode _bingoFly;
        private ControlNode _bonusFly;
        private ControlNode _diamondFly;

        private ControlNode _collect;
        private ControlNode _banana;
        private ControlNode _prize;
        private ControlNode _winSound;

        /// <summary>
        /// Raised by UpdateProgress with the progress value of a progressive chest message, before
        /// the collectibles counter animates.
        /// </summary>
        public event System.Action<int> BonusProgressIncreased;

        public BingoController(MachineEnvironment environment, IBingoConfig config, BingoHelper helper)
        {
            _environment = environment;
            _config = config;
            _helper = helper;
        }

        /// <summary>
        /// Call this once only: a second call would make InitItems add keys that already exist, and
        /// Dictionary.Add throws on a duplicate key.
        /// </summary>
        public void Initialize()
        {
            ContainerNode scene = _environment.SlotScene;
            _bingo = scene.FindById<ControlNode>(BingoId);
            _bonus = scene.FindById<AbstractNode>("bonus_holder");
            _prize = scene.FindById<ControlNode>(PrizeId);

            _bingoFly = scene.FindById<ControlNode>("bingo_fly_object");
            _bonusFly = scene.FindById<ControlNode>("bonus_fly_object");
            _diamondFly = scene.FindById<ControlNode>("diamond_fly_object");

            _banana = _bingo.FindById<ControlNode>(BananaId);
            _diamonds = _bingo.FindById<ControlNode>(JackpotStateId);
            _backgroundId = _bingo.FindById<ControlNode>(BackgroundId);
            _winSound = _bingo.FindById<ControlNode>(WinSoundId);
            _collect = _bingo.FindById<ControlNode>(CollectiblesId);

            InitItems(_cells, "cell_", _bingo, TicketCellCount);
            InitItems(_balls, "icon_ball_", scene, BallPositionCount);
            InitItems(_jackpots, "diamond_holder_", _bingo, 5);

            // The launcher runs fly actions on the game frame pulse, and each async fly method
            // returns the task it gives back.
            _actionLauncher = new ActionLauncher(scene.Game.FramePulse, null);
            _winLineFinder = new BingoWinLineFinder(CellsPerLine, InstantStateId);
        }

        /// <summary>
        /// Adds count nodes found by pattern plus index. For example, "cell_" with count 25 maps
        /// key 0 to "cell_0" through key 24 to "cell_24".
        /// </summary>
        private void InitItems<T>(IDictionary<int, T> items, string pattern, ContainerNode scene, int count)
            where T : AbstractNode
        {
            for (int i = 0; i < count; i++) {
                T item = scene.FindById<T>(pattern + i);
                items.Add(i, item);
            }
        }

        /// <summary>
        /// Counts crossed cells whose type, lowercased, is "diamond"; a diamond cell that is not
        /// crossed is not counted.
        /// </summary>
        public int GetDiamondCount(BingoTicket ticket)
        {
            return ticket.cells.Count(x => x.crossed && x.type.ToLower() == DiamondStateId);
        }

        public void ShowBingo()
        {
            _bingo.PostStateMachineEvent("on");
        }

        public void HideBingo()
        {
            _bingo.PostStateMachineEvent("off");
        }

        /// <summary>
        /// Sets the background state from the lowercased ticket type, then the multiplier text,
        /// then each cell's number and state. Event messages are replayed last, so their "_add"
        /// states land on cells that GetNewCellState has reset to "default".
        /// </summary>
        public void UpdateTicket(BingoTicket ticket)
        {
            _backgroundId.PostStateMachineEvent(ticket.ticketType.ToLower());

            SetMultiplier(ticket.multiplier);
            foreach (BingoCell ticketCell in ticket.cells) {
                SetCellText(_cells[ticketCell.position], ticketCell.value.ToString());
                SetCellState(ticketCell.position, GetNewCellState(ticket, ticketCell.position));
            }

            if (ticket.bingoEventMessages != null) 
                ExecuteTicketMessages(ticket);
        }

        private void SetMultiplier(double value)
        {
            // Shows the multiplier as "X" followed by the number; for example, 3 becomes "X3".
            _bingo.FindById<BitmapTextNode>(TicketPrizeId).TextRenderer.Text = $"X{value}";
        }

        private void SetCellText(AbstractNode cell, string value)
        {
            // A cell can hold several "num" text nodes, and all of them get the same value.
            cell.FindAllById<BitmapTextNode>(TicketNumberId).ForEach(x => x.TextRenderer.Text = value);
        }

        private void SetCellState(int position, string state)
        {
            _cells[position].PostStateMachineEvent(state);
        }

        private void SetCellState(IList<int> positions, string state)
        {
            foreach (int position in positions)
                _cells[position].PostStateMachineEvent(state);
        }

        private void PlayWinSound()
        {
            // Posts "default" before "play" so each call starts the sound node from its default
            // state.
            _winSound.PostStateMachineEvent("default");
            _winSound.PostStateMachineEvent("play");
        }

        /// <summary>
        /// Awaits each cell's transition before posting the next, so cells animate one after
        /// another in list order.
        /// </summary>
        private async Task SetCellStateAsync(IList<int> positions, string state)
        {
            foreach (int position in positions)
                await _cells[position].PostStateMachineEventAsync(state);
        }

        /// <summary>
        /// Crossed cells get "crossed" and others get their lowercased type. Any cell named in an
        /// event message gets "default" instead, so the message's add animation can play from
        /// there. Single requires exactly one cell at the position.
        /// </summary>
        private string GetNewCellState(BingoTicket ticket, int position)
        {
            BingoCell cell = ticket.cells.Single(x => x.position == position);
            string state = cell.crossed ? CrossedStateId : cell.type.ToLower();
            return ticket.bingoEventMessages != null && ticket.bingoEventMessages.FirstOrDefault(x => x.positions.Contains(position)) != null
                       ? "default"
                       : state;
        }

        /// <summary>
        /// Immediate variant used on ticket refresh. It handles only the four cell-marking message
        /// types, setting each listed cell to its "_add" state at once; progressive and prize
        /// messages are ignored here.
        /// </summary>
        public void ExecuteTicketMessages(BingoTicket ticket)
        {
            foreach (RandomEvent message in ticket.bingoEventMessages)
            {
                switch (message.randomEventType)
                {
                    case MessageEventMark:
                        SetCellState(message.positions, WinAddStateId);
                        break;
                    case MessageEventBingo:
                        SetCellState(message.positions, InstantAddStateId);
                        break;
                    case MessageEventChest:
                        SetCellState(message.positions, ChestAddStateId);
                        break;
                    case MessageEventDiamond:
                        SetCellState(message.positions, DiamondAddStateId);
                        break;
                }
            }
        }

        /// <summary>
        /// Animated variant that awaits each message in order, cell by cell, and also plays
        /// progressive chest and prize increase messages. It expects bingoEventMessages to be
        /// non-null, the same check UpdateTicket makes before calling the immediate variant.
        /// </summary>
        public async Task ExecuteTicketMessagesAsync(BingoTicket ticket)
        {
            foreach (RandomEvent message in ticket.bingoEventMessages)
            {
                switch (message.randomEventType)
                {
                    case MessageEventMark:
                        await SetCellStateAsync(message.positions, WinAddStateId);
                        break;
                    case MessageEventBingo:
                        await SetCellStateAsync(message.positions, InstantAddStateId);
                        break;
                    case MessageEventChest:
                        await SetCellStateAsync(message.positions, ChestAddStateId);
                        break;
                    case MessageEventDiamond:
                        await SetCellStateAsync(message.positions, DiamondAddStateId);
                        break;
                    case MessageProgressive:
                        await UpdateProgress(message.progress);
                        break;
                    case MessageEventPrize:
                        // The prize shown comes from the ticket multiplier, not from a value in
                        // the message.
                        await UpdatePrize(ticket.multiplier);
                        break;
                }
            }
        }

        private Task UpdateProgress(int value)
        {
            BonusProgressIncreased?.Invoke(value);
            // Animates the collectibles counter to the new value using the "value_to_" form.
            return _collect.PostStateMachineEventAsync(GetStateId(value, false));
        }

        private Task UpdatePrize(double value)
        {
            SetMultiplier(value);
            return _prize.PostStateMachineEventAsync("prize_win");
        }

        /// <summary>
        /// Swaps the reel icon at the ball position for icon 14 via the icon factory, then stops
        /// reel animations and removes entities marked as substitutes. After that it flies the
        /// bingo marker from the ball to the ticket cell, and the cell is set to "win" when the
        /// move completes.
        /// </summary>
        public Task ShowBingoSymbolAnimationAsync(int ballPosition, int ticketPosition)
        {
            SubstituteIcon(_iconFactory.Create(ballPosition, 14));
            RemoveSubstitutedIcons();
            AbstractIntervalAction action = GetFlyAction(_bingoFly, _balls[ballPosition], _cells[ticketPosition], _config.BingoFlyDuration);
            action.Done += () => SetCellState(ticketPosition, "win");
            return _actionLauncher.StartActionAsync(action);
        }

        private AbstractIntervalAction GetFlyAction(ControlNode element, AbstractNode from, AbstractNode to, int duration)
        {
            // Snaps the shared fly node to the source first, so each flight starts there
            // regardless of where the previous one ended.
            element.TransformModel.Position = from.TransformModel.Position;
            var moveAction = new MoveToObject(element, to)
                {
                    TimeFunction = x => x,
                    InterpolateFunction = Vector2D.LinearInterpolationDelegate,
                    DurationInMilliseconds = duration
                };
            // The "anim" event is posted when the move starts, not when the action is created.
            moveAction.Beginning += () => element.PostStateMachineEvent("anim");
            return moveAction;
        }

        public void SetCollectiblesValue(int value, bool skipAnim = true)
        {
            _collect.PostStateMachineEvent(GetStateId(value, skipAnim));
        }

        public void SetDiamondsValue(int value, bool skipAnim = true)
        {
            _diamonds.PostStateMachineEvent(GetStateId(value, skipAnim));
        }

        /// <summary>
        /// With skipAnim true the counter jumps straight to a state, e.g. 3 gives "value_3". With
        /// false it plays the animated transition, e.g. "value_to_3".
        /// </summary>
        private static string GetStateId(int value, bool skipAnim)
        {
            return skipAnim ? $"value_{value}" : $"value_to_{value}";
        }

        public void SetBananaCount(int count)
        {
            // For example, a count of 2 posts "count_2".
            _banana.PostStateMachineEvent($"count_{count}");
        }

        /// <summary>
        /// Flies the bonus marker from the ticket cell to the bonus holder, then animates the
        /// collectibles counter to bonusItemsCount.
        /// </summary>
        public Task SetCollectiblesValueAsync(int ticketPosition, int bonusItemsCount)
        {
            AbstractIntervalAction action = GetFlyAction(_bonusFly, _cells[ticketPosition], _bonus, _config.BonusFlyDuration);
            action.Done += () => SetCollectiblesValue(bonusItemsCount, false);
            return _actionLauncher.StartActionAsync(action);
        }

        /// <summary>
        /// A count of n flies to holder n - 1; for example, the third diamond lands on holder 2.
        /// Counts from 1 to 5 therefore match the five holders. Zero skips the flight and resets
        /// the counter without animation.
        /// </summary>
        public async Task SetDiamondsValueAsync(int ticketPosition, int diamondCount)
        {
            if (diamondCount > 0)
            {
                AbstractIntervalAction action = GetFlyAction(_diamondFly, _cells[ticketPosition], _jackpots[diamondCount - 1], _config.BonusFlyDuration);
                action.Done += () => SetDiamondsValue(diamondCount, false);
                await _actionLauncher.StartActionAsync(action);
            }
            else
                SetDiamondsValue(0);
        }

        /// <summary>
        /// After the configured delay, a result of five cells is a full line and gets the line
        /// animation. Any other non-empty result is an instant cell, and only its first entry is
        /// used. The background win state is posted in every case, including when nothing was
        /// found.
        /// </summary>
        public async Task ShowBingoWinAsync(string ticketType, IList<BingoCell> crossedCell)
        {
            await _helper.Wait(_config.BingoDelayBeforePlayWinLine);
            List<int> lines = _winLineFinder.GetWinLineCells(crossedCell);
            if (lines.Count == 5) {
                await ShowWinBingoLineAnimationAsync(lines);
            }
            else if (lines.Count != 0) {
                await ShowWinBingoInstantCellAnimationAsyn(lines.First());
            }

            await _backgroundId.PostStateMachineEventAsync(ticketType + "_win");
        }

        public async Task ShowWinBingoLineAnimationAsync(List<int> cellPositions)
        {
            // Runs one phase per configured entry; each entry says whether cells light up one at a
            // time with a pause.
            foreach (bool win in _config.BingoWinLineDelayStates)
            {
                await PlayWinLinePhaseAnimationAsync(cellPositions, win);
            }
        }

        public async Task ShowWinBingoInstantCellAnimationAsyn(int cellPositions)
        {
            // Repeats sound, win-line state and pause BingoInstantPlayAmount times; an amount of
            // zero plays nothing.
            for (int playTime = 0; playTime < _config.BingoInstantPlayAmount; playTime++)
            {
                PlayWinSound();
                SetCellState(cellPositions, WinLineStateId);
                await _helper.Wait(_config.BingoInstantPlayDelay);
            }
        }

        /// <summary>
        /// Plays the win sound once, then lights every cell of the line with the win-line state,
        /// optionally waiting BingoWinLineDuration before each cell.
        /// </summary>
        public async Task PlayWinLinePhaseAnimationAsync(List<int> cells, bool delayBetweenCells)
        {
            PlayWinSound();
            foreach (int position in cells) {
                if (delayBetweenCells)
                    await _helper.Wait(_config.BingoWinLineDuration);
                SetCellState(position, WinLineStateId);
            }

            // Reverses the caller's list in place, so the next phase that receives the same list
            // walks the line in the opposite direction.
            cells.Reverse();
            await _helper.Wait(_config.BingoWinLineDelayDuration);
        }

        /// <summary>
        /// Replaces the stopped reel entity at the icon's reel and line with its icon id. It also
        /// writes that id into the entity's drawable-index component, so the substituted icon is
        /// the one drawn.
        /// </summary>
        private void SubstituteIcon(ReplaceableIcon substitutedIcon)
        {
            ReelEngine engine = _environment.ReelEngine;
            Entity icon = engine.GetStopedEntity(substitutedIcon.ReelId, substitutedIcon.LineId);
            int iconIndex = engine.GetStopedIconIndex(substitutedIcon.ReelId, substitutedIcon.LineId);
            engine.SubstituteEntity(substitutedIcon.ReelId, substitutedIcon.LineId, iconIndex, substitutedIcon.IconId);
            Index drawableIndex = engine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
            icon.Set(drawableIndex, substitutedIcon.IconId);
        }

        private void RemoveSubstitutedIcons()
        {
            // Stops running reel animations before removing entities that carry the substitute
            // marker.
            _environment.ReelEngine.StopAllAnimations();
            _environment.ReelEngine.EntitiesEngine.RemoveEntitiesByFilter(SubstituteSystem.SubstituteMarker);
        }
    }
}
