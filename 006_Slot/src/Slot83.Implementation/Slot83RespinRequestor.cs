/*
 * Sends respin requests through a SpinFacade and compares two view-reel grids to find the cells
 * that changed. Initialize must be called before DoRespinRequest, because the facade is only
 * created there. A cancelled request yields null instead of a response.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.ReplaceWithCommonClasses;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.API.Model.Machine;
using Slots.Common.Machines;
using Slots.Common.Slot;

namespace TelmeRia.Slot.Slot.Slot83;

internal class Slot83RespinRequestor
{
    readonly ISlotRequestFacade _slotRequestFacade;
    readonly IGameService _gameService;
    readonly GameInfo _gameInfo;
    readonly ResponseConverter _responseConverter;

    readonly CancellationTokenSource _cancellationTokenSource;

    GameFeatureManager _gameFeatureManager;

    SpinFacade _spinFacade;

    public Slot83RespinRequestor(ISlotRequestFacade requestFacade, IGameService gameService, GameInfo gameInfo,
        ResponseConverter responseConverter, CancellationTokenSource cancellationTokenSource)
    {
        _slotRequestFacade = requestFacade;
        _gameService = gameService;
        _gameInfo = gameInfo;
        _responseConverter = responseConverter;
        _cancellationTokenSource = cancellationTokenSource;
    }

    public void Initialize(GameFeatureManager gameFeatureManager)
    {
        _gameFeatureManager = gameFeatureManager;
        _spinFacade = new SpinFacade(_slotRequestFacade, _gameService, _responseConverter);
    }

    public async Task<SpinResponse> DoRespinRequest()
    {
        try
        {
            // Each request gets a fresh GUID string and uses the game's subtype id and the shared
            // cancellation token.
            return await _spinFacade.SpinAsync(_gameFeatureManager, _gameInfo.gameSubTypeId, Guid.NewGuid().ToString(), null, _cancellationTokenSource.Token);
        }
        catch (OperationCanceledException)
        {
            // Only cancellation is turned into null, and other exceptions propagate to the caller.
            return null;
        }
    }

    /// <summary>
    /// Returns (reel, row, new icon) for each cell whose icon differs, skipping new icons 15 and 1.
    /// For example, previous [[4,5]] and current [[4,7]] give (0,1,7). The loop walks the current
    /// grid's sizes, so the previous grid needs at least as many reels and rows.
    /// </summary>
    public List<Tuple<int, int, int>> GetCloningPotitions(List<List<int>> currentViewReels, List<List<int>> previousViewReels)
    {
        var result = new List<Tuple<int, int, int>>();

        for (var reelIndex = 0; reelIndex < currentViewReels.Count; reelIndex++)
        {
            for (var iconIndex = 0; iconIndex < currentViewReels[reelIndex].Count; iconIndex++)
            {
                var newIcon = currentViewReels[reelIndex][iconIndex];
                var oldIcon = previousViewReels[reelIndex][iconIndex];
                if (newIcon != oldIcon && newIcon != 15 && newIcon != 1)
                {
                    result.Add(new Tuple<int, int, int>(reelIndex, iconIndex, newIcon));
                }
            }
        }

        return result;
    }
}
