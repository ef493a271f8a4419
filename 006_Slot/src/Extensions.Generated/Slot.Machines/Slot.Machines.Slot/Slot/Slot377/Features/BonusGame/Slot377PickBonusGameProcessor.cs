/*
 * Runs a pick bonus on a fixed 4 by 3 grid of scene buttons looked up by id. InitiateBonusGame
 * must run first because it builds the lists and the completion source. It enables every button,
 * then either shows picks restored from the start-game response or hooks a click handler that
 * raises the private ItemPicked event. PlayBonusGameAsync then loops: it waits for one pick,
 * disables the unrevealed buttons, sends the pick as a spin request, pushes the response and plays
 * the reveal. The loop ends once the spin response's NextRoute is no longer "playBonusGame".
 * Social jackpot anticipation is enabled when exactly two picks are social jackpots.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot377.Api.Dto.PickBonus;
using TelmeRia.Slot.Slot.Slot377.Configs;
using TelmeRia.Slot.Slot.Slot377.Model;
using TelmeRia.Slot.Slot.Slot377.Providers.PickBonus;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Helpers;
using Slots.Common.Utils;
using TaskCompletionSource = Slots.Common.TaskCompletionSource;

namespace TelmeRia.Slot.Slot.Slot377.Features.BonusGame;

public class Slot377PickBonusGameProcessor
{
    /// <summary>
    /// Button ids take the column then the row, for example "bonus_2_1", with the column in 0..3
    /// and the row in 0..2.
    /// </summary>
    private const string PickItemButtonPattern = "bonus_{0}_{1}";
    private const string RevealJackpotAnim = "reveal_{0}";
    private const string MultiplierState = "{0}_multiplier";
    private const string MultiplierValue = "x{0}";
    private const int BonusWidth = 4;
    private const int BonusHeight = 3;
    /// <summary>
    /// The check is an equality, so anticipation turns on at exactly two social picks and not at
    /// three.
    /// </summary>
    private const int AnticipationCount = 2;

    /// <summary>
    /// Set only by ShowResultPick; the play loop and ProcessButtonChoiceAsync read it to stop and
    /// to skip re-enabling.
    /// </summary>
    private bool _bonusGameCompleted;

    private readonly ISlotSceneProvider _slotSceneProvider;
    private readonly IResponseProvider<Slot377MaasSpinModel> _responseProvider;
    private readonly IResponseProvider<Slot377MaasStartGameModel> _startGameResponseProvider;
    private readonly ISlot377UserCurrentPickProvider _currentPickProvider;
    private readonly ISpinRequestor<SpinResponse> _spinRequestor;
    private readonly ResponseHolder<SpinResponse> _responseHolder;
    private readonly Slot377JackpotConfig _jackpotConfig;
    private readonly IJackpotTypeToIdMappingConfig _typeToIdMappingConfig;
    private readonly ISocialJackpotItemAnticipationController _anticipationController;
    /// <summary>
    /// Completed by ShowResultPick when the bonus ends; PlayBonusGameAsync awaits it after its
    /// loop.
    /// </summary>
    private TaskCompletionSource _bonusTaskCompletionSource;

    /// <summary>
    /// Revealed buttons are excluded from enable and disable toggling in ActivatePickItems.
    /// </summary>
    private List<ButtonNode> _revealedItems;
    private List<ButtonNode> _pickItems;

    public Slot377PickBonusGameProcessor(
        ISlotSceneProvider slotSceneProvider,
        IResponseProvider<Slot377MaasSpinModel> responseProvider,
        Slot377JackpotConfig jackpotConfig,
        ISlot377UserCurrentPickProvider currentPickProvider,
        IResponseProvider<Slot377MaasStartGameModel> startGameResponseProvider,
        IJackpotTypeToIdMappingConfig typeToIdMappingConfig,
        ISocialJackpotItemAnticipationController anticipationController,
        ISpinRequestor<SpinResponse> spinRequestor,
        ResponseHolder<SpinResponse> responseHolder
    )
    {
        _slotSceneProvider = slotSceneProvider;
        _responseProvider = responseProvider;
        _jackpotConfig = jackpotConfig;
        _currentPickProvider = currentPickProvider;
        _startGameResponseProvider = startGameResponseProvider;
        _typeToIdMappingConfig = typeToIdMappingConfig;
        _anticipationController = anticipationController;
        _spinRequestor = spinRequestor;
        _responseHolder = responseHolder;
    }

    /// <summary>
    /// Works on the scene buttons directly, so it does not depend on InitiateBonusGame having built
    /// the lists.
    /// </summary>
    public void DisableAllButtonClicks()
    {
        for (var i = 0; i < BonusWidth; i++)
            for (var j = 0; j < BonusHeight; j++)
                GetPickItemButton(i, j).Disabled = true;
    }

    public void InitiateBonusGame(bool isRestore = false)
    {
        _revealedItems = [];
        _pickItems = [];
        // Stays empty when not restoring, so every button gets a click handler.
        var revealedItems = new List<Pick>();
        if (isRestore)
        {
            revealedItems = _startGameResponseProvider.Current.PickBonusGame.Picks;
            if (!revealedItems.IsNullOrEmpty() && IsSocialJackpotAnticipation(revealedItems))
                _anticipationController.Enable();
        }

        _bonusTaskCompletionSource = new TaskCompletionSource();
        _bonusGameCompleted = false;
        for (var i = 0; i < BonusWidth; i++)
        for (var j = 0; j < BonusHeight; j++)
        {
            var pickItemButton = GetPickItemButton(i, j);
            pickItemButton.Disabled = false;
            // Restored positions are matched as strings such as "P_1_2" for column 1 and row 2,
            // the same cell as button "bonus_1_2"; a null Picks list matches nothing.
            var revealedPick = revealedItems?.FirstOrDefault(p => p.Position.Equals($"P_{i}_{j}"));
            if (revealedPick != null)
            {
                _revealedItems.Add(pickItemButton);
                // A restored button is left enabled from the line above but gets no click handler
                // here.
                ShowRestoredPick(pickItemButton, revealedPick, _startGameResponseProvider.Current.PickBonusGame);
            }
            else
            {
                // The lambda captures the local declared inside the loop, so each handler reports
                // its own button.
                pickItemButton.Clicked += () => PickItemButtonOnClicked(pickItemButton);
            }

            _pickItems.Add(pickItemButton);
        }
    }

    public async Task PlayBonusGameAsync(CancellationToken token)
    {
        do
        {
            // Waits for the next ItemPicked through the add and remove delegates handed to
            // TaskHelpers.FromEvent, with the token.
            var pickItem = await TaskHelpers.FromEvent<ButtonNode>(
                e => ItemPicked += e,
                e => ItemPicked -= e,
                token
            );
            // Each pick is fully processed before the next wait, so picks are handled one at a
            // time.
            await ProcessButtonChoiceAsync(pickItem, token);
        } while (!_bonusGameCompleted);

        await TaskHelpers.WithCancellation(_bonusTaskCompletionSource.Task, token);
    }

    private event Action<ButtonNode> ItemPicked;

    private void PickItemButtonOnClicked(ButtonNode pickItem)
    {
        // When nothing is subscribed, for example outside the wait in PlayBonusGameAsync, a click
        // is dropped.
        ItemPicked?.Invoke(pickItem);
    }

    private async Task ProcessButtonChoiceAsync(ButtonNode pickItem, CancellationToken token)
    {
        // The button is added to the revealed list before ActivatePickItems runs. That list is
        // then non-empty, so the early return does not fire, and the picked button stays out of
        // later re-enabling.
        pickItem.Disabled = true;
        _revealedItems.Add(pickItem);
        ActivatePickItems(false);
        // The button's Id is recorded as the current pick before the request is awaited.
        _currentPickProvider.UpdateUserCurrentPick(pickItem.Id);
        var spinResponse = await _spinRequestor.DoRequest();
        _responseHolder.PushResponse(spinResponse);
        await ShowResultPick(pickItem, token);
        // The remaining buttons come back only while the bonus continues.
        if (!_bonusGameCompleted)
            ActivatePickItems(true);
    }

    private Task ShowResultPick(ButtonNode pickItem, CancellationToken token)
    {
        // With no pick data, nothing is shown and the completion flag stays false, so the loop
        // waits for another pick.
        var response = _responseProvider.Current?.PickBonusGame;
        if (response == null)
            return Task.CompletedTask;

        var position = response.CurrentPick.Position;
        var multipliers = response.Multipliers;
        var multipliersModel = multipliers?.FirstOrDefault(p => p.Position.Equals(position));
        // Looks up the jackpot type by id, taking the first mapping entry whose value equals
        // JackpotId, and lowercases the key's name for use in the state names.
        var revealedJackpot = _jackpotConfig.TypeToIdMapping
            .FirstOrDefault(x => x.Value == response.CurrentPick.JackpotId).Key.ToString().ToLower();
        // Only a multiplier above 1 is shown; for example, 3 posts "x3" to the button's
        // "{jackpot}_multiplier" node, while 1 or a missing entry posts nothing.
        if (multipliersModel is { Multiplier: > 1 })
        {
            var multiplierState = pickItem.FindById<ControlNode>(string.Format(MultiplierState, revealedJackpot));
            multiplierState?.PostStateMachineEvent(string.Format(MultiplierValue, multipliersModel.Multiplier));
        }

        // Current is non-null here because PickBonusGame was just read from it.
        if (_responseProvider.Current.NextRoute != "playBonusGame")
        {
            ActivatePickItems(false);
            _bonusGameCompleted = true;
            _bonusTaskCompletionSource.TrySetResult();
        }

        // Counts across every pick in the response, not just the current one.
        if (IsSocialJackpotAnticipation(response.Picks))
            _anticipationController.Enable();

        // The reveal animation task is returned, and ProcessButtonChoiceAsync awaits it before
        // re-enabling buttons.
        return pickItem.PostStateMachineEventAsync(string.Format(RevealJackpotAnim, revealedJackpot), token);
    }

    private ButtonNode GetPickItemButton(int x, int y)
    {
        return _slotSceneProvider.SlotScene.FindById<ButtonNode>(string.Format(PickItemButtonPattern, x, y));
    }

    private void ShowRestoredPick(ButtonNode pickItem, Pick pick, Slot377PickBonusModel pickBonusGame)
    {
        var position = pick.Position;
        var multipliers = pickBonusGame.Multipliers;
        var multipliersModel = multipliers?.FirstOrDefault(p => p.Position.Equals(position));
        var revealedJackpot = _jackpotConfig.TypeToIdMapping
            .FirstOrDefault(x => x.Value == pick.JackpotId).Key.ToString().ToLower();
        if (multipliersModel is { Multiplier: > 1 })
        {
            var multiplierState = pickItem.FindById<ControlNode>(string.Format(MultiplierState, revealedJackpot));
            multiplierState?.PostStateMachineEvent(string.Format(MultiplierValue, multipliersModel.Multiplier));
        }

        // Not awaited, so the reveals of all restored buttons start together during
        // InitiateBonusGame.
        pickItem.PostStateMachineEventAsync(string.Format(RevealJackpotAnim, revealedJackpot), CancellationToken.None);
    }

    private bool IsSocialJackpotAnticipation(List<Pick> picks)
    {
        if (picks == null)
            return false;

        // The social id comes from _typeToIdMappingConfig, a different mapping from the
        // _jackpotConfig used for state names.
        var socialCount = picks.Count(p =>
            p.JackpotId == _typeToIdMappingConfig.TypeToIdMapping[NamedJackpot.Social]);
        return socialCount == AnticipationCount;
    }

    private void ActivatePickItems(bool enable)
    {
        // Also returns when called before InitiateBonusGame has built the lists.
        if (_revealedItems.IsNullOrEmpty() || _pickItems.IsNullOrEmpty())
            return;

        _pickItems.Except(_revealedItems).ForEach(p => p.Disabled = !enable);
    }
}
