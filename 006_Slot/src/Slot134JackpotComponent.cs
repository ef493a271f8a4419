/*
 * Jackpot feature for slot 134, built on the single-engine jackpot base. The constructor sets up
 * landing counting for the helper's jackpot icon, and Load adds anticipation sounds for that icon.
 * The win animation time comes from that icon's animation. A win opens a new jackpot popup that
 * shows the amount and the number of icons collected.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.Jackpot.Old;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot;
using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot.Helper;
using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot.Panel.Item;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Ext;
using Monosyne.Scene.V2.CommonNodes;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using Slots.Common.API.Model.Machine;
using Slots.Common.Navigation;
using Slots.Common.StagesBase;
using Slots.Common.Utils;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot134.Jackpot
{
    internal class Slot134JackpotComponent : BaseSingleEngineJackpotComponent
    {
        private readonly IJackpotHelper _jackpotHelper;

        public Slot134JackpotComponent(JackpotConfig config, IJackpotHelper helper)
            : base(helper)
        {
            _jackpotHelper = helper;

            // Only the jackpot icon id is counted. The config caps how many can be on the reels
            // and sets the minimum needed to win.
            LandingCalculator = new LandingCalculator(config.MaxJackpotsOnReels, new List<int> { _jackpotHelper.JackpotIconId }, config.JackpotMinimumIconsToWin);
        }

        public override void Load(LoadContext context)
        {
            base.Load(context);

            LoadAnticipationSounds<Monosyne.Scene.V3.SoundPlayerNode>(_jackpotHelper.JackpotIconId);
        }

        protected override int GetWinAnimationTime()
        {
            // This is the length of the icon's "anim" animation plus a 500 ms margin: a 1500 ms
            // animation gives 2000. The cast drops any fractional milliseconds.
            return (int)MachineEnvironment.IconModel.Icon(_jackpotHelper.JackpotIconId).GetAnimation("anim").DurationInMilliseconds + 500;
        }

        protected override async Task ShowPopupAsync(JackpotPanelItem item)
        {
            // A new popup is built for each win and filled before it goes to the popup controller.
            // This method finishes only after the controller's show task finishes.
            var popup = await MachineEnvironment.SlotUiControlFactory.CreateAndInitializeAsync<InnerJackpotPopupWithCollectedIcons>("slot/popups/jackpot/scene.object");
            popup.SetWin(item.WinAmount);
            popup.SetCollectedIconsAmount(item.IconsAmount);
            await PopupController.ShowAsyncV3(popup);
        }
    }
}
