using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ScatterGameSelector.Popup;
using TelmeRia.Shared.Slot.ScatterGameSelector.V3;
using TelmeRia.Slot.Interfaces;
using TelmeRia.Slot.ScatterGameSelector;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot178
{
    /// <summary>
    /// Slot 178's scatter game: on a scatter of one of its selectable mini games the player chooses the feature in the
    /// selector popup (the shared scatter game selector); a choice of re-spins gives the scatter's response its re-spins,
    /// which Slot178ScatterToBeginRespins then follows, after the regular engine's sticky frames are taken off.
    /// </summary>
    internal class Slot178ScatterFeatureSelectorComponent : ScatterGameSelectorComponent
    {
        private readonly IRespinHelper _respinHelper;
        private readonly Slot178RegularAnimationIconComponent _regularAnimationIconComponent;
        private readonly IList<int> _scatterMiniGameIds;

        public Slot178ScatterFeatureSelectorComponent(IRespinHelper respinHelper,
            Slot178RegularAnimationIconComponent regularAnimationIconComponent, IList<int> scatterMiniGameIds,
            IStageHolder stageHolder) : base(stageHolder)
        {
            _respinHelper = respinHelper;
            _regularAnimationIconComponent = regularAnimationIconComponent;
            _scatterMiniGameIds = scatterMiniGameIds;
        }

        protected override ScatterGameSelectorPopup CreateScatterPopup()
        {
            return MachineEnvironment.SlotUiControlFactory.CreateAndInitialize<ScatterGameSelectorPopup>();
        }

        protected override void TryShowPopup(SpinResponse response)
        {
            if (!_scatterMiniGameIds.Contains(response.miniGameId))
            {
                return;
            }

            base.TryShowPopup(response);
        }

        protected override void StartReSpins(GameSelected gameSelected, SpinResponse response)
        {
            _regularAnimationIconComponent.UnStickIconsFrames();
            response.ReSpinCount = (int)gameSelected.TotalWin;
            response.IsScatter = true;
            base.StartReSpins(gameSelected, response);
        }
    }
}
