/*
 * Runs a slot bonus round in which each stack item spins a reel strip that lands on one prize.
 * StartAsync counts the prizes already held in a restored start response, and ProcessNextAsync
 * replays those first without a server call. After that, each call fills the strip with fake
 * prizes, waits for the start button, and requests a roll in OnPlayClick. It then writes the real
 * prize into strip item 18 and plays the bonus animation with the spin. A jackpot prize gets its
 * amount from whoever answers the JackpotWin message, and EndAsync reports the final win type.
 */
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Minigame;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Components.DrawOrder;
using TelmeRia.Slot.Components.InGameBonus;
using TelmeRia.Slot.Components.LockItLink.Rect;
using TelmeRia.Slot.Components.ReelsEffects;
using TelmeRia.Slot.Slot.Slot190.Events;
using TelmeRia.Slot.Slot.Slot190.InGameBonus;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Controllers;
using Monosyne.Scene.V3.Renderers.SpriteEffects;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Slot;
using Slots.Common.Slot.Model;
using Slots.Common.Machines;
using Slots.Common.Network.ApiRequests;
using Slots.Common.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using static TelmeRia.Slot.Components.LockItLink.Rect.RectLockItLinkStackItem;

namespace TelmeRia.Slot.Slot.Slot190
{
    class Slot190InGameBonusProcessor : InGameBonusProcessor<BonusLevelResponse<Slot190BonusPrizeMessage>, IRectStackItemAnimationController, Slot190BonusResult>
    {
        /// <summary>
        /// Formatted with a jackpot id, or with 4 for a plain bonus prize, to build the state event
        /// posted to a strip item.
        /// </summary>
        const string ReelStripItemStatePattern = "result_{0}";
        const string ReelHolderName = "reel_holder";
        const string ReelStripName = "reelstrip";
        /// <summary>
        /// The strip item that shows the real result. FillReelStrip also fills it with a fake
        /// prize, and ProcessSelection overwrites it later.
        /// </summary>
        private const int ResultReelstripItemIndex = 18;

        public class SelectionResult
        {
            public bool IsJackpot { get; set; }
            public int JackpotId { get; set; }
            public long WinAmount { get; set; }
        }

        /// <summary>
        /// Number of restored results still to replay. Each replayed item lowers it by one, and at
        /// zero the processor switches to live rolls.
        /// </summary>
        private int _itemsSkip;
        /// <summary>
        /// Connects the button handler to the ProcessNextAsync call that is waiting for the roll
        /// response.
        /// </summary>
        private TaskCompletionSource<bool> _buttonClickCts;

        private readonly int _overlayDuration;
        private readonly int _afterWinWaitDuration;
        private readonly OnceDisposableAwaiter _recoveryAwaiter;
        private readonly Slot190FakeReelSelector _reelsSelector;
        private readonly ActionLauncher _actionLauncher;
        private readonly IReelsEffect _winEffect;

        public Slot190InGameBonusProcessor(
            ISlotRequestFacade requestFacade,
            IGameService gameService,
            IEventAggregator eventAggregator,
            MinigameStartParams startParams,
            CancellationToken token,
            Slot190FakeReelSelector reelsSelector,
            ActionLauncher actionLauncher,
            IReelsEffect winEffect,
            int effectsOverlay,
            int afterWinWaitDuration,
            OnceDisposableAwaiter recoveryAwaiter)
            : base(requestFacade, gameService, eventAggregator, startParams, token)
        {
            _reelsSelector = reelsSelector;
            _actionLauncher = actionLauncher;
            _winEffect = winEffect;
            // How many milliseconds before the end of the bonus animation the win effect and strip
            // roll begin.
            _overlayDuration = effectsOverlay;
            _afterWinWaitDuration = afterWinWaitDuration;
            _recoveryAwaiter = recoveryAwaiter;
        }

        public async override Task StartAsync()
        {
            await base.StartAsync();
            // A restored session already holds one icon per finished spin, so that many items are
            // replayed before any new request.
            if (!ResponseTokenSource.IsCancellationRequested && StartParams.IsRestored)
                _itemsSkip = StartResponse.icons?.Count ?? 0;
        }

        public async override Task<Slot190BonusResult> ProcessNextAsync(IRectStackItemAnimationController item)
        {
            // Lifts the item above the other nodes only while an animation plays. Both paths call
            // ReturnToBack right after.
            var drawOrderController = new DrawOrderController(item.BoundleRoot, 999);

            var reelHolder = item.BoundleRoot.FindById<AbstractNode>(ReelHolderName);
            var reelstrip = item.BoundleRoot.FindById<ControlNode>(ReelStripName);

            var reelStripItems = reelstrip.FindAllByPattern("item_{0}").Cast<ControlNode>().ToList();
            var button = reelHolder.FindById<ButtonNode>("btn_start");

            // Both the replay and live paths wait here until recovery lets them continue.
            await _recoveryAwaiter.WaitAsync();

            if (_itemsSkip > 0)
            {
                _itemsSkip -= 1;
                // The skip count is lowered before indexing. With 3 restored icons the replays
                // read indices 0, 1 and 2 in order.
                var reelStripResultItem = ProcessSelection(reelStripItems[ResultReelstripItemIndex]);
                var restoredWin = reelStripResultItem.WinAmount;

                var restoreAction = CreateBonusAction(reelHolder, reelstrip.PostStateMachineEventAndWait("restore"));

                drawOrderController.BringToFront();
                await _actionLauncher.StartActionAsync(restoreAction);
                drawOrderController.ReturnToBack();

                // A replayed result carries no total win and no extra win type.
                return new Slot190BonusResult(restoredWin, 0, ExtraWinType.Default);
            }

            await reelHolder.PostStateMachineEventAsync("start_bonus", CancelSource.Token);
            var stackBounds = item.Stack.Bounds;
            // Asks the selector for 20 fake prize ids sized to the stack bounds. These still use
            // the previous response, because the roll request has not run yet.
            FillReelStrip(reelStripItems, _reelsSelector.SelectFakeReels(stackBounds.Size(), 20));

            void ClickSub(System.Action e) => button.Clicked += e;
            void ClickUnSub(System.Action e) => button.Clicked -= e;
            // The handler fires once per item, so a second click cannot send a second roll.
            EventUtils.SubscribeFireOnceEvent(ClickSub, ClickUnSub, OnPlayClick);

            _buttonClickCts = new TaskCompletionSource<bool>();
            // Completes when OnPlayClick has stored the new CurrentResponse. ProcessSelection
            // below depends on that response.
            await _buttonClickCts.Task;

            //handle cancellation
            var cancellationToken = CancelSource.Token;
            cancellationToken.ThrowIfCancellationRequested();

            //start spin reelstrip
            SelectionResult selectionResult = ProcessSelection(reelStripItems[ResultReelstripItemIndex]);
            long win = GetWinAmount(selectionResult);

            var spinAction = CreateBonusAction(reelHolder, reelstrip.PostStateMachineEventAndWait("roll"));

            drawOrderController.BringToFront();
            await _actionLauncher.StartActionAsync(spinAction);
            drawOrderController.ReturnToBack();

            if (selectionResult.IsJackpot)
                win = await GetJackpotWinAsync(selectionResult);

            await GameTimer.Wait(_afterWinWaitDuration, cancellationToken: CancelSource.Token);
            return new Slot190BonusResult(win, CurrentResponse.totalWin, CurrentResponse.winType.ParseValuedEnum(ExtraWinType.Default));
        }

        protected virtual long GetWinAmount(SelectionResult selectionResult) => selectionResult.WinAmount;

        protected virtual async Task<long> GetJackpotWinAsync(SelectionResult selectionResult)
        {
            // Starts at 0, so 0 is returned if the handler never sets a value before completing.
            var awaiter = new Awaiter<long>(0);
            EventAggregator.SendMessage(new Slot190Events.JackpotWin(selectionResult.JackpotId, awaiter));

            await awaiter.Task;
            return awaiter.Result;
        }

        async void OnPlayClick()
        {
            try
            {
                // Sets the response before completing the task, so the awaiting code reads the new
                // icons. On cancellation the task gets false instead.
                CurrentResponse = await DoRequestAsync(0, BonusAction.Roll);
                _buttonClickCts.SetResult(true);
                _buttonClickCts = null;
            }
            catch (OperationCanceledException)
            {
                _buttonClickCts?.SetResult(false);
            }
        }

        /// <summary>
        /// Plays the item's "bonus" animation and, in parallel, a delay followed by the win effect
        /// and the strip action together. With a 2000 ms animation and 500 ms overlay, the effects
        /// start at 1500 ms. An overlay longer than the animation starts them at once.
        /// </summary>
        private AbstractIntervalAction CreateBonusAction(AbstractNode obj, AbstractIntervalAction reelStripAction)
        {
            var bonusAction = obj.GetAnimation("bonus");
            var waitDuration = System.Math.Max(bonusAction.DurationInMilliseconds - _overlayDuration, 0);
            var overlayActions = new List<AbstractIntervalAction>
            {
                _winEffect.GetEffectAction(),
                reelStripAction
            };

            var actions = new AbstractIntervalAction[]
            {
                bonusAction,
                new SequenceInterval(
                        new EmptyIntervalAction(waitDuration),
                        new ParallelInterval(overlayActions))
            };
            return new ParallelInterval(actions);
        }

        private void FillReelStrip(IList<ControlNode> items, IList<int> fakeReels)
        {
            // Falls back to the start response before the first roll. With neither response
            // present the strip is left as it is.
            var typedResponse = CurrentResponse ?? StartResponse;
            if (typedResponse == null)
                return;

            // Fills only as many items as there are both nodes and fake ids.
            for (int i = 0, reelStripCount = System.Math.Min(items.Count, fakeReels.Count); i < reelStripCount; ++i)
            {
                var reelId = fakeReels[i];
                // Each fake id must match a prize message, or First throws.
                var bonusPrize = typedResponse.bonusPrizeMessages.First(m => m.id == reelId);
                SetItemState(items[i], bonusPrize.type, (long)typedResponse.bonusGamePrizes[bonusPrize.id], bonusPrize.jackpotId);
            }
        }

        private void SetItemState(ControlNode item, BonusPrizeType prizeType, long win, int jackpotId)
        {
            string state = string.Empty;
            // Only Bonus and JACKPOT choose a result state. A Bonus prize also writes its amount,
            // shortened, into the item's text.
            switch (prizeType)
            {
                case BonusPrizeType.Bonus:
                    state = string.Format(ReelStripItemStatePattern, 4);
                    item.FindById<BitmapTextNode>("prill_result").TextRenderer.Text = win.ToShortenedString(3, 1, "#.#");
                    break;
                case BonusPrizeType.JACKPOT:
                    state = string.Format(ReelStripItemStatePattern, jackpotId);
                    break;
            }

            item.PostStateMachineEvent(state);
        }

        private SelectionResult ProcessSelection(ControlNode item)
        {
            var result = new SelectionResult();
            var bonus = CurrentResponse ?? StartResponse;
            // Counts from the end of the icon list. With the skip count at 0 it picks the newest
            // icon. During replay it steps back one place for each result still to replay.
            int selection = (int)bonus.icons.ElementAt(bonus.icons.Count - 1 - _itemsSkip);
            var prizeMessage = bonus.bonusPrizeMessages.First(i => i.id == selection);
            result.IsJackpot = prizeMessage.type == BonusPrizeType.JACKPOT;
            // The prize amount is looked up by the matched message id, the same way FillReelStrip
            // does it.
            result.WinAmount = (long)bonus.bonusGamePrizes[prizeMessage.id];
            result.JackpotId = prizeMessage.jackpotId;
            SetItemState(item, prizeMessage.type, result.WinAmount, result.JackpotId);
            return result;
        }

        public override Task EndAsync()
        {
            // Relies on CurrentResponse being set, which happens only after at least one live
            // roll.
            EventAggregator.SendMessage(new SlotEvents.BonusExtraWin(CurrentResponse.winType));
            return Task.CompletedTask;
        }
    }
}
