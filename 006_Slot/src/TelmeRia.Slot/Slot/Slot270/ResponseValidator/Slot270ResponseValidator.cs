using System;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.SomethingWentWrong;
using Monosyne;
using Slots.Common.BlockingAction;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot270.ResponseValidator
{
    /// <summary>
    /// Checks the response the game goes on from: free spins that end with none played are broken, and the player is
    /// told something went wrong, as slot 292's validator of the same family (Slot292ResponseValidator), on which it stands, does
    /// it; that slot 270's checks the same is a guess.
    /// </summary>
    public class Slot270ResponseValidator : Slot292.Slot292ResponseValidator
    {
        public Slot270ResponseValidator(IMachineOpenPopupManager popupManager, IStageHolder stageHolder, IConditionProvider conditionProvider)
            : base(popupManager, stageHolder, conditionProvider)
        {
        }
    }
}
