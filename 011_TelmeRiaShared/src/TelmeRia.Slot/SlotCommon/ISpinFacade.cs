/*
 * Declares the machine calls a slot makes: getting the game state, starting a game and spinning.
 * Getting the state and starting a game both take the game subtype id and both return a
 * StartGameResponse. Every spin call takes the bet manager, sub game id, request guid, multiplier
 * data and a cancellation token, and returns a SpinResponse.
 */
namespace TelmeRia.Slot.SlotCommon;

using System;
using System.Threading;
using System.Threading.Tasks;

using ReelsEngine;

using TelmeRia.Core.BaseGame.Config;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using TelmeRia.Shared.Slot.ScatterGame;
using Slots.Common.Screen;
using TelmeRia.Core.ReelNetAPI;
using Slots.Common.Machines.Resources;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.CheatArea.Area;

public interface ISpinFacade
{
    Task<Slots.Common.API.Model.Machine.StartGameResponse> StateAsync(
        int gameSubTypeId);

    Task<Slots.Common.API.Model.Machine.StartGameResponse> StartGameAsync(
        int gameSubTypeId);

    Task<SpinResponse> SpinAsync(GameFeatureManager gameFeatureManager, int subGameId,
        string requestGuid, Slots.Common.API.Model.Machine.MultiplierData multiplierData, CancellationToken token);

    /// <summary>
    /// Adds a touch area to the plain spin.
    /// </summary>
    Task<SpinResponse> SpinAsync(GameFeatureManager gameFeatureManager, int subGameId,
        string requestGuid, AbstractTouchArea touchArea, Slots.Common.API.Model.Machine.MultiplierData multiplierData, CancellationToken token);

    /// <summary>
    /// Also carries IExtendedSpinData for the request.
    /// </summary>
    Task<SpinResponse> ExtendedSpinAsync(GameFeatureManager gameFeatureManager, int subGameId,
        string requestGuid, AbstractTouchArea touchArea, Slots.Common.API.Model.Machine.MultiplierData multiplierData,
        Slots.Common.API.Model.Machine.IExtendedSpinData requestData, CancellationToken token);

    /// <summary>
    /// Takes a callback typed on the raw SpinGameResponse, passed last after the token.
    /// </summary>
    Task<SpinResponse> SpinAsync(GameFeatureManager gameFeatureManager, int subGameId,
        string requestGuid, AbstractTouchArea touchArea, Slots.Common.API.Model.Machine.MultiplierData multiplierData,
        CancellationToken token, Action<Slots.Common.API.Model.Machine.SpinGameResponse> responsePostProcess);
}
