/*
 * Shows the end-of-free-spins popup with an extra count of spins left until the next progression
 * fill. The popup finds its "count_text" node during InitializeComponents, and SetNextSpinsCount
 * writes to that node. The controller computes the count from the config and the current response
 * before base customization runs.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.MultipleStates.End;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.FreeSpins.Structures.MultipleStates.Base;
using TelmeRia.Slot.Slot.Slot308.Config;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Iso;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot308.Popups
{
    internal class Slot308EndFreeSpinsPopup : EndFreeSpinsPopup
    {
        private TextRendererNode _count;

        public Slot308EndFreeSpinsPopup(ContainerNode node) : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            // SetNextSpinsCount relies on this lookup, so it must not be called before
            // InitializeComponents.
            _count = _sceneObject.FindById<TextRendererNode>("count_text");
        }

        public void SetNextSpinsCount(int count)
        {
            _count.TextLineRenderer.Text = count.ToString();
        }
    }

    internal class Slot308FreeSpinsEndPopupController : MultipleStatesFreeSpinsEndPopupControllerBase<Slot308EndFreeSpinsPopup>
    {
        private readonly IResponseProvider<SpinResponse> _response;
        private readonly Slot308ProgressionConfig _config;

        public Slot308FreeSpinsEndPopupController(ISlotUiControlFactory slotUiControlFactory, IStageHolder stageHolder,
            Shared.Popups.FreeSpins.Data.End.EndFreeSpinsPopupDto freeSpinDto,
            IResponseProvider<SpinResponse> response, Slot308ProgressionConfig config)
            : base(slotUiControlFactory, stageHolder, freeSpinDto)
        {
            _response = response;
            _config = config;
        }

        protected override void CustomizePopup(Slot308EndFreeSpinsPopup popup)
        {
            // With ProgressMax 10 and a progress value of 7 this gives 3. With a value of 10 it
            // gives 0, and then the full 10 is shown instead.
            var nextSpins = _config.ProgressMax - _response.Current.GetProgressValue(_config.ProgressId);
            popup.SetNextSpinsCount(nextSpins > 0 ? nextSpins : _config.ProgressMax);

            base.CustomizePopup(popup);
        }
    }
}
