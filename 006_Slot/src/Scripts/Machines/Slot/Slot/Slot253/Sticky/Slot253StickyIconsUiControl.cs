/*
 * Owns the coin controls and scene nodes that draw sticky coins on the reels, and builds the timed
 * actions for coin wins, flights to the footer and coin separation. Initialize must run first. It
 * caches the stage cancellation token, the holders, stubs and sparkles found by name pattern, and
 * three sounds, and it moves the flying text node under the footer win holder; Dispose detaches it
 * again. Coins are kept in a dictionary keyed by reel position and created on demand through the
 * factory inside the holder at that index. ResetAll clears them together with the holders.
 * Holders, stubs and sparkles are indexed directly by position or id.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.SomethingWentWrong;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot214.Progress;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Components;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Renderers.Text;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.BlockingAction;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot253.Sticky
{
    internal class Slot253StickyIconsUiControl : IStickyUiControl, IDisposable
    {
        private const string SparklePattern = "sparkle_{0}";
        private const string HolderPattern = "holder_{0}";
        private const string StubPattern = "stub_{0}";

        private const string FlyTextId = "flying_txt";
        private const string CoinTextId = "coin_txt";
        private readonly IMachineOpenPopupManager _popupManager;
        private readonly ISlotSceneProvider _sceneProvider;

        /// <summary>
        /// One coin control per position. An entry is added only after its creation has finished
        /// awaiting.
        /// </summary>
        private readonly IDictionary<int, Slot253CoinUiControl> _coins = new Dictionary<int, Slot253CoinUiControl>();
        private readonly ISlotUiControlFactory _factory;
        private readonly ISpinStopFooter _footer;
        private readonly IStageHolder _stage;
        private readonly Slot253Config _config;

        private SoundPlayerNode _separationSound;
        private SoundPlayerNode _landingSound;
        private SoundPlayerNode _coinWinSound;
        private List<ContainerNode> _coinHolders;
        private List<ControlNode> _sparkles;
        private IList<ControlNode> _stubs;
        private ContainerNode _winHolder;
        private ControlNode _flyText;
        /// <summary>
        /// Captured in Initialize; once the stage is cancelled, SetStickyIcon stops placing coins.
        /// </summary>
        private CancellationToken _sct;

        public Slot253StickyIconsUiControl(ISlotSceneProvider sceneProvider, ISlotUiControlFactory factory,
                                           ISpinStopFooter footer, IStageHolder stage, Slot253Config config,
                                           IMachineOpenPopupManager popupManager)
        {
            _stage = stage;
            _config = config;
            _footer = footer;
            _factory = factory;
            _popupManager = popupManager;
            _sceneProvider = sceneProvider;
        }

        public void Initialize()
        {
            _sct = _stage.CurrentStage.StageCancellationToken;
            _sparkles = _sceneProvider.SlotScene.FindAllByPattern<ControlNode>(SparklePattern);
            _stubs = _sceneProvider.SlotScene.FindAllByPattern<ControlNode>(StubPattern);
            _flyText = _sceneProvider.SlotScene.FindById<ControlNode>(FlyTextId);
            _winHolder = _footer.SlotFooter.WinHolder;
            _coinHolders = _sceneProvider.SlotScene.FindAllByPattern<ContainerNode>(HolderPattern);
            _separationSound = _sceneProvider.SoundScene.FindById<AbstractNode>("two_to_one").ExtractSound();
            _landingSound = _sceneProvider.SoundScene.FindById<AbstractNode>("icon_landing_16_sound").ExtractSound();
            _coinWinSound = _sceneProvider.SoundScene.FindById<AbstractNode>("scatter_win").ExtractSound();
            // Runs last, after _winHolder and _flyText are set, because it moves one node under
            // the other.
            MoveObjectToFooter();
        }

        /// <summary>
        /// Reparenting puts the text in the win holder's coordinate space, and GetStartPoint and
        /// the fly target depend on that space.
        /// </summary>
        private void MoveObjectToFooter()
        {
            ((ContainerNode) _flyText.Parent).RemoveChild(_flyText);
            _winHolder.AddChild(_flyText);
        }

        private void RemoveObjectFromFooter()
        {
            _winHolder?.RemoveChild(_flyText);
        }

        /// <summary>
        /// Returns at once for a position that already has a coin.
        /// </summary>
        public async Task CreateCoin(int position)
        {
            if (_coins.ContainsKey(position))
            {
                return;
            }

            Slot253CoinUiControl coin = await _factory.CreateAndInitializeAsync<Slot253CoinUiControl>(
                _coinHolders[position]);
            _coins.Add(position, coin);
        }

        /// <summary>
        /// async void, so the caller cannot await it; coins are created one after another in list
        /// order.
        /// </summary>
        public async void PrepareStickyIcons(IList<int> positions)
        {
            foreach (int position in positions)
            {
                await CreateCoin(position);
            }
        }

        /// <summary>
        /// Also async void. When the coin must be created first, setting the text, showing the coin
        /// and lighting the stub run only after that creation completes.
        /// </summary>
        public async void SetStickyIcon(int position, double value, bool animated, bool doubled)
        {
            if (_sct.IsCancellationRequested)
            {
                return;
            }

            if (!_coins.ContainsKey(position))
            {
                await CreateCoin(position);
            }

            SetCoinText(position, value);
            _coins[position].Show(animated, doubled);
            _stubs[position].PostStateMachineEvent("on");
        }

        /// <summary>
        /// Runs two branches at once. One clears the coin's own text and starts the flying text,
        /// showing the value, at the coin's holder. The other moves the text from the coin to the
        /// win holder's origin over FlyWinDuration.
        /// </summary>
        public AbstractIntervalAction GetFlyAction(int position, double value)
        {
            var setupText = new FuncIntervalAction(() =>
            {
                SetCoinText(position, 0);
                _flyText.PostStateMachineEvent("default");
                _flyText.TransformModel.Position = _coinHolders[position].TransformModel.Position;
                _flyText.FindById<TextRendererNode>(CoinTextId).TextLineRenderer.Text = value.ToShortenedStringEx();
                _flyText.PostStateMachineEvent("anim");
            });

            var setupPos = new FuncIntervalAction(() => { _flyText.TransformModel.Position = GetStartPoint(position); });

            // The start point is computed here when the action is built and again by setupPos when
            // it runs. The end point (0, 0) is the win holder's origin, since the text is its
            // child.
            var flyAction = new InterpolateIntervalAction<Vector2D>().WithParameters(_config.FlyWinDuration,
                                GetStartPoint(position), new Vector2D(0, 0), Vector2D.LinearInterpolationDelegate);
            flyAction.ValueChange += vector2D => { _flyText.TransformModel.Position = vector2D; };

            var moveAction = new SequenceInterval(setupPos, flyAction);
            return new ParallelInterval(setupText, moveAction);
        }

        /// <summary>
        /// Example: a holder at world (300, 200) and a win holder at (500, 700) give (-200, -500),
        /// the holder seen from the win holder.
        /// </summary>
        private Vector2D GetStartPoint(int position)
        {
            return _coinHolders[position].TransformModel.WorldTransform.Position -
                   _winHolder.TransformModel.WorldTransform.Position;
        }

        /// <summary>
        /// Delegates to the coin at that position, which must already exist.
        /// </summary>
        public AbstractIntervalAction GetWinAction(int position)
        {
            return _coins[position].GetWinAction();
        }

        public AbstractIntervalAction GetWinSound()
        {
            return new FuncIntervalAction(() => { _coinWinSound.Play(); });
        }

        /// <summary>
        /// Only checks that every source position of a split has a coin. If any is missing, it
        /// opens the something-went-wrong popup and awaits it; otherwise it returns without effect.
        /// </summary>
        public async Task VerifyIconPrizeAsync(IList<SeparateIconInfo> icons, CancellationToken token)
        {
            bool isStickyPresent = true;
            foreach (SeparateIconInfo splitInfo in icons)
            {
                if (!_coins.ContainsKey(splitInfo.From))
                {
                    isStickyPresent = false;
                }
            }

            if (!isStickyPresent)
            {
                await _popupManager.OpenPopupAsync<SlotSomethingWentWrongPopupController, Unit, Unit>(Unit.Nothing,
                    token, BlockingActionCommandType.SlotSomethingWentWrongPopupController, true);
            }
        }

        /// <summary>
        /// Builds one parallel action containing the separation sound and every split. Each split
        /// first lifts the value off its source coin while a sparkle flies from the source holder
        /// to the target holder. It then resets the sparkle, shows the target coin and lights the
        /// target's stub.
        /// </summary>
        public AbstractIntervalAction GetSeparateAction(IList<SeparateIconInfo> icons)
        {
            var parList = new List<AbstractIntervalAction>();
            parList.Add(new FuncIntervalAction(() => { _separationSound.Play(); }));

            foreach (SeparateIconInfo icon in icons)
            {
                // Sparkles are indexed by the split's Id, while holders and stubs are indexed by
                // its From and To positions.
                ControlNode sparkle = _sparkles[icon.Id];
                var flyAction = new Slot214FlyAction(sparkle, _coinHolders[icon.From],
                    _coinHolders[icon.To], _config.SeparateDuration);

                // The source coin is given icon.Value as its text, and the target coin later gets
                // the same value.
                var sparkleUp = new ParallelInterval(new FuncIntervalAction(() => { SetCoinText(icon.From, icon.Value); }),
                    new SequenceInterval(GetCoinAction(icon.From), _stubs[icon.From].PostStateMachineEventAndWait("on")),
                    sparkle.PostStateMachineEventAndWait("show"),
                    flyAction);

                var progressAction = new ParallelInterval(new FuncIntervalAction(() => { SetCoinText(icon.To, icon.Value); }),
                    sparkle.PostStateMachineEventAndWait("default"),
                    GetShowAction(icon.To),
                    _stubs[icon.To].PostStateMachineEventAndWait("on"));

                parList.Add(new SequenceInterval(sparkleUp, progressAction));
            }

            return new ParallelInterval(parList);
        }

        /// <summary>
        /// A missing coin yields a zero-length action, so the split sequence still runs.
        /// </summary>
        private AbstractIntervalAction GetCoinAction(int index)
        {
            if (!_coins.ContainsKey(index))
            {
                return new EmptyIntervalAction(0);
            }

            return _coins[index].GetSeparateAction();
        }

        private AbstractIntervalAction GetShowAction(int index)
        {
            if (!_coins.ContainsKey(index))
            {
                return new EmptyIntervalAction(0);
            }

            return _coins[index].GetShowAction();
        }

        /// <summary>
        /// Skips positions without a coin, which lets the fly and split actions call it for any
        /// position.
        /// </summary>
        private void SetCoinText(int position, double value)
        {
            if (_coins.ContainsKey(position) && _coins[position] != null)
            {
                _coins[position].SetCoinValue(value);
            }
        }

        public void PlayLandingSound()
        {
            _landingSound.Play();
        }

        /// <summary>
        /// Turns every stub off, disposes every coin node in the holders and forgets all coins, so
        /// later calls create fresh coins.
        /// </summary>
        public void ResetAll()
        {
            foreach (ControlNode stub in _stubs)
            {
                stub.PostStateMachineEvent("off");
            }

            foreach (ContainerNode holder in _coinHolders)
            {
                holder.RemoveAllChildren(ComponentRemoveMode.DisposeChild);
            }

            _coins.Clear();
        }

        /// <summary>
        /// Detaches the flying text from the footer. The null-conditional lets this run even if
        /// Initialize never set the win holder.
        /// </summary>
        public void Dispose()
        {
            RemoveObjectFromFooter();
        }
    }
}
