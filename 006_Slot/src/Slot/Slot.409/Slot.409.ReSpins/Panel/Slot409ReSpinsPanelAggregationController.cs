/*
 * Routes panel and chest commands to one of several re-spins panels chosen by a string tag. Every
 * method is a direct pass-through: it looks up the panel by tag and calls the same-named method on
 * it with the remaining arguments, so chest-type filtering and value bookkeeping stay inside each
 * panel. Callers such as the double re-spins controller pass a grid type string as the tag.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot409.Model.Chest;

namespace TelmeRia.Slot.Slot.Slot409.ReSpins.Panel
{
    public class Slot409ReSpinsPanelAggregationController
    {
        private readonly IDictionary<string, Slot409ReSpinsPanel> _reSpinsPanelsByTag;

        public Slot409ReSpinsPanelAggregationController(params Slot409ReSpinsPanel[] reSpinsPanels)
        {
            // Panels are keyed by their own Tag; two panels with the same tag make ToDictionary
            // throw at construction.
            _reSpinsPanelsByTag = reSpinsPanels.ToDictionary(i => i.Tag, i => i);
        }

        #region Cell

        /// <summary>
        /// An unknown tag throws KeyNotFoundException from the dictionary indexer, unlike an
        /// unknown chest type, which the panel ignores.
        /// </summary>
        public void Anim(string tag, Slot409ChestType chestType)
        {
            _reSpinsPanelsByTag[tag].Anim(chestType);
        }

        public void Hide(string tag, Slot409ChestType chestType)
        {
            _reSpinsPanelsByTag[tag].Hide(chestType);
        }

        public void Static(string tag, Slot409ChestType chestType)
        {
            _reSpinsPanelsByTag[tag].Static(chestType);
        }

        public Task AnimAsync(string tag, Slot409ChestType chestType, CancellationToken token)
        {
            return _reSpinsPanelsByTag[tag].AnimAsync(chestType, token);
        }

        public Task HideAsync(string tag, Slot409ChestType chestType, CancellationToken token)
        {
            return _reSpinsPanelsByTag[tag].HideAsync(chestType, token);
        }

        public Task StaticAsync(string tag, Slot409ChestType chestType, CancellationToken token)
        {
            return _reSpinsPanelsByTag[tag].StaticAsync(chestType, token);
        }

        #endregion
        
        #region Panel

        /// <summary>
        /// Show and Default act on the whole panel, so they need only the tag.
        /// </summary>
        public void Show(string tag)
        {
            _reSpinsPanelsByTag[tag].Show();
        }

        public void Highlight(string tag, Slot409ChestType chestType)
        {
            _reSpinsPanelsByTag[tag].Highlight(chestType);
        }

        public void Default(string tag)
        {
            _reSpinsPanelsByTag[tag].Default();
        }

        public void SetValue(string tag, Slot409ChestType chestType, double value)
        {
            _reSpinsPanelsByTag[tag].SetValue(chestType, value);
        }

        public void AddValue(string tag, Slot409ChestType chestType, double value)
        {
            _reSpinsPanelsByTag[tag].AddValue(chestType, value);
        }

        #endregion
    }
}
