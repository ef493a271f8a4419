/*
 * Runs the in-slot kite bonus view. The bonus UI is created on first use, added under the slot
 * scene's "bonus_holder" node, and then receives each animation step. Every public method first
 * calls CheckView, which builds the view once behind a global loading overlay. If that build is
 * canceled, the step is skipped and the next call tries again. ShowBonusAsync also writes the
 * current jackpot amounts into the "slot_top_panel" items before the intro animation starts.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UserInterface.Overlay;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Panel;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Slot.Slot.Slot322.SlotKiteBonus.Factory;
using TelmeRia.Slot.Slot.Slot322.SlotKiteBonus.Model;
using TelmeRia.Slot.Slot.Slot322.SlotKiteBonus.Ui;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Controllers;
using XLog;

namespace TelmeRia.Slot.Slot.Slot322.SlotKiteBonus.Controller
{
    [Obsolete]
    public class Slot322KiteBonusGameController : ISlot322KiteBonusGameController
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(Slot322KiteBonusGameController));
        private readonly IJackpotDataProvider _dataProvider;
        private readonly Slot322BonusGameFactory _bonusGameFactory;
        /// <summary>
        /// Null until CheckView succeeds; after that it is reused for every later call.
        /// </summary>
        private ISlot322KiteBonusUi _bonusView;
        /// <summary>
        /// Lazy, so the slot scene is searched for "bonus_holder" on first access and not at
        /// construction.
        /// </summary>
        private readonly Lazy<ContainerNode> _holder;
        private readonly ILoadingOverlayController _overlayManager;

        public Slot322KiteBonusGameController(
            Slot322BonusGameFactory bonusGameFactory,
            Scene.ISlotSceneProvider slotSceneProvider,
            IJackpotDataProvider dataProvider,
            IJackpotPanel<DefaultJackpotPanelItem> panel,
            ILoadingOverlayController overlayManager)

        {
            _bonusGameFactory = bonusGameFactory;
            _dataProvider = dataProvider;
            _overlayManager = overlayManager;
            _holder = new Lazy<ContainerNode>(() => slotSceneProvider.SlotScene.FindById<ContainerNode>("bonus_holder"));
        }

        public async Task ShowBonusAsync(double dragonAmount, CancellationToken token, bool isGoldenKite = false)
        {
            // A false result means creation was canceled, and the step is then skipped without an
            // error.
            if (await CheckView(token))
            {
                ShowJackpotBonusItems();
                await _bonusView.PlayIntroAnimationAsync(dragonAmount, token, isGoldenKite);
            }
        }

        private void ShowJackpotBonusItems()
        {
            // Each jackpot id selects its node; id 2, for example, selects "jackpot_item_2", and
            // that node's "jp_txt" text receives the amount.
            var jackpotHolder = _holder.Value.FindById<AbstractNode>("slot_top_panel");
            // Uses the amounts the data provider holds when the bonus is shown.
            foreach (var jackpotItem in _dataProvider.Items)
            {
                jackpotHolder.FindById<ContainerNode>($"jackpot_item_{jackpotItem.Id}")
                             .FindById<AbstractTextRendererNode>("jp_txt")
                             .TextRenderer.Text = jackpotItem.WinAmount.ToCommaSeparatedString();
            }
        }

        public async Task PlayGoldenKitesMovingAnimationAsync(List<Bonus322RewardModel> rewards, CancellationToken token)
        {
            if (await CheckView(token))
            {
                // The reward list is passed to the view unchanged.
                await _bonusView.MoveGoldenKitesAsync(rewards, token);
            }
        }

        public async Task PlayKitesMovingAnimationAsync(Slot322BonusResult bonusModel, int prizeId, CancellationToken token, bool isGoldenKite)
        {
            if (await CheckView(token))
            {
                // prizeId and isGoldenKite go straight to the view, which decides how they affect
                // the animation.
                await _bonusView.MoveKitesAsync(bonusModel, prizeId, token, isGoldenKite);
            }
        }

        public async Task ShowPrizeAnimationAsync(CancellationToken token)
        {
            if (await CheckView(token))
            {
                await _bonusView.ShowWinAnimationAsync(token);
            }
        }

        public async Task HideBonusAsync(CancellationToken token)
        {
            if (await CheckView(token))
            {
                await _bonusView.PlayHideAnimationAsync(token);
            }
        }

        private void AddToHolder(ISlot322KiteBonusUi slotBonusUi)
        {
            // The view's scene becomes a child of the holder, so it renders inside the slot scene.
            _holder.Value.AddChild(slotBonusUi.Scene);
        }

        private async Task<bool> CheckView(CancellationToken token)
        {
            // Only the first successful call creates the view; every later call returns true at
            // once.
            if (_bonusView == null)
            {
                try
                {
                    // The using block removes the overlay even when creation throws.
                    using (_overlayManager.ShowGlobalOverlay())
                    {
                        // Checks for cancellation before the factory is called.
                        token.ThrowIfCancellationRequested();
                        Log.Info("Creating in slot bonus game Ui from bonus game factory");
                        _bonusView = await _bonusGameFactory.CreateBonusGameUiAsync(token);
                        AddToHolder(_bonusView);
                    }
                }
                catch (OperationCanceledException)
                {
                    // Only cancellation is caught, and other exceptions reach the caller.
                    // _bonusView stays null, so the next call retries creation.
                    return false;
                }
            }

            return true;
        }
    }
}
