/*
 * Moves scatter values through the meter panels during free spins. Incoming icons go into the next
 * free item of the panel named by the icon's type, animated or, on recovery, instantly. Completion
 * takes this controller's own panel back item by item, flying each value to the footer win box and
 * adding it to the footer amount. Forced completion and item reset return lists of interval
 * actions for the caller to run, rather than playing anything here.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Panel.Fly;
using TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Panel.UI;
using TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Scats.Data;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Panel.Controller
{
    public class Slot336PanelScatController : ISlot336ScatIconController
    {
        private const int WinBoxUpdateAnimationDuration = 200;
        
        /// <summary>
        /// The scatter type whose panel this controller completes and resets; icon processing uses
        /// the type on each incoming dto instead.
        /// </summary>
        public string Type { get; }
        
        private readonly IFooterWinAmountController _footerWinAmountController;

        private readonly Slot336FlyObjectPanelProcessor _flyObjectPanelProcessor;

        private readonly Slot336ScatBlocksPanelHolder _panelHolder;

        public Slot336PanelScatController(IFooterWinAmountController footerWinAmountController, 
            Slot336FlyObjectPanelProcessor flyObjectPanelProcessor, Slot336ScatBlocksPanelHolder panelHolder, string scatType)
        {
            _footerWinAmountController = footerWinAmountController;
            _flyObjectPanelProcessor = flyObjectPanelProcessor;
            _panelHolder = panelHolder;
            Type = scatType;
        }

        public async Task ProcessIconAsync(Slot336ScatIconDto dto, CancellationToken token)
        {
            Slot336ScatTypeBlockItemsPanel scatTypeBlockItemsPanel = _panelHolder.GetPanelByScatType(dto.Type);
            Slot336ScatPanelItem nextItem = scatTypeBlockItemsPanel.GetNextItem();
            
            // A null item means all five slots of the block are filled, so the value is not shown;
            // the highlight check still runs.
            if (nextItem != null)
            {
                nextItem.SetAmount(dto.Amount);
                await nextItem.RevealAsync(token);
            }
            
            scatTypeBlockItemsPanel.HighLightBlockIfFull();
        }

        public void RecoverIcon(Slot336ScatIconDto dto)
        {
            Slot336ScatTypeBlockItemsPanel scatTypeBlockItemsPanel = _panelHolder.GetPanelByScatType(dto.Type);
            Slot336ScatPanelItem nextItem = scatTypeBlockItemsPanel.GetNextItem();
            
            if (nextItem != null)
            {
                nextItem.SetAmount(dto.Amount);
                nextItem.Reveal();
            }

            scatTypeBlockItemsPanel.HighLightBlockIfFull();
        }

        public async Task CompleteAllIconsAsync(CancellationToken token)
        {
            var panel = _panelHolder.GetPanelByScatType(Type);
            var panelItem = panel.PopNextItem();
            
            while (panelItem != null)
            {
                // Read before ProceedAsync, which zeroes the item's WinAmount.
                long wonValue = panelItem.WinAmount;
                
                var proceedAnimationTask = panelItem.ProceedAsync(token);
                var flyObjectProcessor = _flyObjectPanelProcessor.FlyFromPanelAsync(panelItem, token);
                // The win-state animation and the fly to the footer run together, and the footer
                // is only updated once both finish.
                await System.Threading.Tasks.Task.WhenAll(proceedAnimationTask, flyObjectProcessor);
                // Example: a footer showing 1000 and an item holding 250 animates the footer to
                // 1250 over 200 ms.
                long value = _footerWinAmountController.CurrentWinAmount + wonValue;
                await _footerWinAmountController.SetAmountAsync(value, WinBoxUpdateAnimationDuration, token);
                
                panelItem = panel.PopNextItem();
            }
        }

        public List<AbstractIntervalAction> CompleteAllIconsForcedAsync()
        {
            var panel = _panelHolder.GetPanelByScatType(Type);
            // The pops run now, not when the actions run, so the panel cursor is already back at
            // zero on return.
            var panelItem = panel.PopNextItem();

            List<AbstractIntervalAction> actions = new List<AbstractIntervalAction>();
            
            while (panelItem != null)
            {
                // A fresh local per pass gives each closure its own item; capturing panelItem
                // would make every action see its final null value.
                var item = panelItem;
                
                actions.Add(new FuncIntervalAction(() => item.Proceed(), true));
                actions.Add(new FuncIntervalAction(() => _flyObjectPanelProcessor.FlyFromPanelAsync(item, CancellationToken.None), true));
                
                panelItem = panel.PopNextItem();
            }

            return actions;
        }

        public void Reset()
        {
            var panel = _panelHolder.GetPanelByScatType(Type);
            panel.DisableHighLightBlock();
        }

        public List<AbstractIntervalAction> ResetItemsAsync(CancellationToken token)
        {
            List<AbstractIntervalAction> abstractActions = new List<AbstractIntervalAction>();

            // Only item states are reset here. The cursor is returned to zero by the pops in the
            // completion methods.
            foreach (Slot336ScatPanelItem item in _panelHolder.GetPanelByScatType(Type).GetAllItems())
            {
                abstractActions.Add(new FuncIntervalAction(() => item.DefaultAsync(token), true));
            }

            return abstractActions;
        }
    }
}
