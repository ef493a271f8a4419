/*
 * Selection popup for the super scatter game, loaded from the scatter-selector scene resource.
 * Besides the base setup, it fills two groups of text nodes from the DTO's super free-spin data: a
 * five-node wins group and a three-node spins group. Both groups start with the free-spin count
 * and then show multiplier counters. The wins group shows four counters and the spins group shows
 * two, so the first two counters appear in both.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot277.ScatterGame.Popups
{
    [SlotResource("slot/popups/scatter-selector/scene.object")]
    public class Slot277SuperScatterGameSelectionPopup : Slot277ScatterGameSelectionPopup
    {
        private BitmapTextNode _spinsHolder1;
        private BitmapTextNode _spinsHolder2;
        private BitmapTextNode _spinsHolder3;

        private BitmapTextNode _winsHolder1;
        private BitmapTextNode _winsHolder2;
        private BitmapTextNode _winsHolder3;
        private BitmapTextNode _winsHolder4;
        private BitmapTextNode _winsHolder5;

        public Slot277SuperScatterGameSelectionPopup(ContainerNode node)
            : base(node)
        {
        }

        public override void Initialize(Slot277ScatterGamePopupDto popupDto)
        {
            base.Initialize(popupDto);

            UpdateForWinsFreeSpins(popupDto);
            UpdateForSpinsFreeSpins(popupDto);
        }

        /// <summary>
        /// wins_1 gets the free-spin count, and wins_2 to wins_5 get multiplier counters 1 to 4 in
        /// order.
        /// </summary>
        private void UpdateForWinsFreeSpins(Slot277ScatterGamePopupDto popupDto)
        {
            _winsHolder1.TextRenderer.Text = popupDto.SuperFreeSpinType.FreeSpinsCount.ToString();

            _winsHolder2.TextRenderer.Text = popupDto.SuperFreeSpinType.FreeSpinMultiplierCounter1.ToString();
            _winsHolder3.TextRenderer.Text = popupDto.SuperFreeSpinType.FreeSpinMultiplierCounter2.ToString();
            _winsHolder4.TextRenderer.Text = popupDto.SuperFreeSpinType.FreeSpinMultiplierCounter3.ToString();
            _winsHolder5.TextRenderer.Text = popupDto.SuperFreeSpinType.FreeSpinMultiplierCounter4.ToString();
        }

        /// <summary>
        /// spins_1 gets the free-spin count, and spins_2 and spins_3 get multiplier counters 1 and
        /// 2.
        /// </summary>
        private void UpdateForSpinsFreeSpins(Slot277ScatterGamePopupDto popupDto)
        {
            _spinsHolder1.TextRenderer.Text = popupDto.SuperFreeSpinType.FreeSpinsCount.ToString();

            _spinsHolder2.TextRenderer.Text = popupDto.SuperFreeSpinType.FreeSpinMultiplierCounter1.ToString();
            _spinsHolder3.TextRenderer.Text = popupDto.SuperFreeSpinType.FreeSpinMultiplierCounter2.ToString();
        }

        protected override void InitializeComponents()
        {
            // Runs the base lookup first, then binds each numbered field to the node with the
            // matching id, which the Update methods write to.
            base.InitializeComponents();

            _spinsHolder1 = this.FindById<BitmapTextNode>("spins_1");
            _spinsHolder2 = this.FindById<BitmapTextNode>("spins_2");
            _spinsHolder3 = this.FindById<BitmapTextNode>("spins_3");

            _winsHolder1 = this.FindById<BitmapTextNode>("wins_1");
            _winsHolder2 = this.FindById<BitmapTextNode>("wins_2");
            _winsHolder3 = this.FindById<BitmapTextNode>("wins_3");
            _winsHolder4 = this.FindById<BitmapTextNode>("wins_4");
            _winsHolder5 = this.FindById<BitmapTextNode>("wins_5");
        }
    }
}
