/*
 * Runs the choose-feature scatter popup. The number of configured icons in the current response
 * selects free-spin and respin counts from two lookup tables, and the popup shows them in two text
 * nodes. When respins are started, the selected total win becomes the response's respin count and
 * the response is marked as a scatter before the base starts them.
 */
using TelmeRia.Shared.Slot.ScatterGameSelector.Popup;
using TelmeRia.Shared.Slot.ScatterGameSelector.V3;
using TelmeRia.Slot.ScatterGameSelector;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;
using System.Collections.Generic;
using Slots.Common.StagesBase;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot191
{
    internal class Slot191RespinFreeSpinScatterMinigameComponent : ScatterGameSelectorComponent
    {
        private const string ScatterPopupPath = "slot/popups/choosefeature/scene.object";

        private readonly int _iconId;
        private readonly IDictionary<int, int> _iconCountToFreeSpins;
        private readonly IDictionary<int, int> _iconCountToRespins;

        public Slot191RespinFreeSpinScatterMinigameComponent(
            int iconId, 
            IDictionary<int, int> iconCountToFreeSpins,
            IDictionary<int, int> iconCountToRespins,
            IStageHolder stageHolder) 
            : base(stageHolder)
        {
            _iconId = iconId;
            _iconCountToFreeSpins = iconCountToFreeSpins;
            _iconCountToRespins = iconCountToRespins;
        }

        protected override ScatterGameSelectorPopup CreateScatterPopup()
        {
            var icons = CurrentResponse.FindIcons(_iconId);
            var popup = MachineEnvironment.SlotUiControlFactory.CreateAndInitialize<Slot191ScatterPopup>();
            // Example: with tables mapping 4 to 15 and 4 to 7, four icons show 15 free spins and 7
            // respins. A count missing from either dictionary throws KeyNotFoundException.
            popup.PostInitialize(_iconCountToFreeSpins[icons.Count], _iconCountToRespins[icons.Count]);
            return popup;
        }

        protected override ScatterPopupConfigurationDto GetPopupConfiguration()
        {
            return new ScatterPopupConfigurationDto
            {
                ScenePath = ScatterPopupPath,
                ButtonNamePattern = "item_{0}",
                ButtonCount = 2
            };
        }

        protected override void StartReSpins(GameSelected gameSelected, SpinResponse response)
        {
            // The int cast drops any fractional part of TotalWin. IsScatter together with a
            // positive count is what the Slot191 Scatter transitions test for.
            response.ReSpinCount = (int)gameSelected.TotalWin;
            response.IsScatter = true;
            base.StartReSpins(gameSelected, response);
        }
    }

    [SlotResource("slot/popups/choosefeature/scene.object")]
    internal class Slot191ScatterPopup : ScatterGameSelectorPopup
    {
        private const string FreeSpinsTextName = "fs_counter";
        private const string RespinsTextName = "respin_number";

        private BitmapTextNode _freeSpinsText;
        private BitmapTextNode _respinsText;

        public Slot191ScatterPopup(ContainerNode node) : base(node)
        {
        }

        public void PostInitialize(int freeSpinCount, int respinCount)
        {
            // The text nodes are looked up here and not in the constructor, so PostInitialize must
            // be called before the popup shows counts.
            _freeSpinsText = _sceneObject.FindById<BitmapTextNode>(FreeSpinsTextName);
            _respinsText = _sceneObject.FindById<BitmapTextNode>(RespinsTextName);

            _freeSpinsText.TextRenderer.Text = freeSpinCount.ToString();
            _respinsText.TextRenderer.Text = respinCount.ToString();
        }
    }
}
