/*
 * Declares a bonus game type enum and a converter contract for spin and start responses. The
 * converter reads free-spin mode, multiplier and super bonus completion from routes and progress
 * models, and sets wheel data on start and spin responses. It also adds average bet, denomination,
 * spin multiplier, total bet and dynamic max bet features, mostly in pairs that target either the
 * SpinResult DTO or the SpinResponse model.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Maas.Model.Progress;
using TelmeRia.Core.ReelNetAPI;
using Slots.Common.API.Model.Machine;
using StartGameResponse = Slots.Common.API.Model.Machine.StartGameResponse;

namespace TelmeRia.Slot.Slot.VellaTix.Service
{
    /// <summary>
    /// The values are set explicitly and are not consecutive, so each member's number matters, not
    /// its position.
    /// </summary>
    public enum VellaTixBonusGameType
    {
        FreeSpinsBonusRoom = 0,
        JackpotBonusRoom = 20,
        SuperBonusRoom = 21,
    }

    public interface IVellaTixResponseConverter
    {
        /// <summary>
        /// fsCount defaults to 7 when a caller omits it.
        /// </summary>
        int GetFreeSpinModeId(string route, int fsCount = 7);
        int GetMultiplier(string routeNext, IDictionary<string, int> progressions, int? multiplierInfo);
        bool IsSuperBonusProgressCompletedStart(MaasProgressStateModel response);
        /// <summary>
        /// The start check reads only a progress state, while the spin check takes both the update
        /// and the state.
        /// </summary>
        bool IsSuperBonusProgressCompletedSpin(MaasProgressUpdateModel progressUpdateModel, MaasProgressStateModel progressStateModel);
        double GetTotalBetFeatureValueSpin(int? prizeMultiplier, double averageBet, long defaultBet, bool isSuperBonusProgressCompleted);
        void FixHatProgression(string route, IDictionary<string, List<double>> progressions);
        void SetJackpotWheelStart(StartGameResponse response);
        void SetJackpotWheelSpin(SpinResponse response);
        void SetFreeSpinWheelStart(StartGameResponse response);
        void SetFreeSpinWheelSpin(SpinResponse response);
        void SetSuperBonusWheelStart(StartGameResponse response);
        void SetSuperBonusWheelSpin(SpinResponse response);
        void AddAverageBetFeatureToModel(SpinResponse response, double averageBet);
        void AddAverageBetFeatureToDto(SpinResult response, double averageBet);
        void AddDenominationFeatureToDto(SpinResult response, IList<int> bets);
        void AddDenominationFeatureToModel(SpinResponse response, IList<int> bets);
        void AddSpinMultiplierFeatureToDto(SpinResult response, int multiplier);
        void AddSpinMultiplierFeatureToModel(SpinResponse response, int multiplier);
        void AddTotalBetFeatureToDto(SpinResult response, int multiplier, double totalBet);
        void AddDynamicMaxBetToDto(SpinResult response, long originalMaxBet);
        void AddTotalBetFeatureToModel(SpinResponse response, int multiplier, double totalBet);
    }
}
