/*
 * Free spins panel strategy that hosts a separate panel control inside the footer's custom
 * indicator holder and passes counter updates to it. SetFreeSpinsPanel has to come before
 * SetSlotFooter, because the panel is attached only there and only while it has no parent.
 */
using ZALVETIA.Common.UI.UserInterface.PetCommon.WashMe;
using Monosyne.Components;
using Slots.Common.SlotUi.Footer;

namespace TelmeRia.Shared.Slot.Footer.FreeSpin
{
    public class PetWashMeFreeSpinsPanelStrategy : IFreeSpinsPanelStrategy
    {
        private ISlotFooter _slotFooter;
        private PetWashMeFreeSpinsPanelUiControl _panelUiControl;

        public void SetFreeSpinsPanel(PetWashMeFreeSpinsPanelUiControl panelUiControl)
        {
            _panelUiControl = panelUiControl;
        }

        public void SetSlotFooter(ISlotFooter slotFooter)
        {
            _slotFooter = slotFooter;

            if (_panelUiControl != null && _panelUiControl.Parent == null)
            {
                _slotFooter.CustomIndicatorHolder.AddChild(_panelUiControl);
            }
        }

        public void EnableFreeSpins(bool enable)
        {
            if (_slotFooter == null)
            {
                return;
            }

            if (enable)
            {
                _slotFooter.Indicator_CustomIndicator();
                return;
            }

            _slotFooter.Indicator_Empty();
            // Disabling detaches the panel from the holder without destroying it, and this method
            // does not attach it again on enable.
            _slotFooter.CustomIndicatorHolder.RemoveChild(_panelUiControl, ComponentRemoveMode.Remove);
        }

        public void UpdateFreeSpinsCounter(int counter, long totalFreeSpins, int increasingFreeSpinMultiplier = 1)
        {
            _panelUiControl.SetFreeSpinsCounterValue(counter);
        }

        /// <summary>
        /// With a footer, the holder removes the panel and destroys it recursively; without one,
        /// the panel is disposed directly.
        /// </summary>
        public void Dispose()
        {
            if (_slotFooter != null)
            {
                _slotFooter.CustomIndicatorHolder.RemoveChild(_panelUiControl, ComponentRemoveMode.DestroyChildRecursive);
            }
            else
            {
                _panelUiControl.Dispose();
            }
        }
    }
}
