/*
 * Drives a jackpot icon scene object through its state machine, both for the plain jackpot display
 * and for a cash payout variant that also shows a shortened amount. Each animation event name is
 * built from the last state passed to SetState, so SetState must run before any win, hide or
 * payout call.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.JackpotStickyIcons.Icon;

[SlotResource("slot/jp_wheel_icon.object")]
[NotUniquePerMoment(5)]
public class Slot290JackpotIconUiControl : UiControl
{
    private string? _lastJackpotState;
    private bool _isLast;
    public bool IsCashedIcon { get; private set; }
    protected MultilineBitmapTextNode _winAmountText;

    public Slot290JackpotIconUiControl(AbstractNode? rootNode) : base(rootNode)
    {
    }

    public void SetState(string state)
    {
        _lastJackpotState = state;
        _sceneObject.PostStateMachineEvent(state);
    }

    public Task WinAsync(CancellationToken token)
    {
        return _sceneObject.PostStateMachineEventAsync($"{_lastJackpotState}_win", token);
    }

    public Task HideAsync(CancellationToken token)
    {
        return _sceneObject.PostStateMachineEventAsync($"{_lastJackpotState}_hide",token);
    }

    public void SetCashIconAmount(long amount, bool isLast)
    {
        // Marks the icon as a cash payout icon and records whether it is the last one, which
        // selects the event names for the later payout win and hide calls.
        IsCashedIcon = true;
        _isLast = isLast;
        _winAmountText.TextRenderer.Text =
            amount.ToShortenedString(3, 1, "#.#", Slots.Common.Utils.TypeExtensions.RoundingMode.Round);
        _sceneObject.PostStateMachineEvent($"{GetCashIconActionPrefixState()}");
    }

    public Task WinCashIconAsync(CancellationToken token)
    {
        return _sceneObject.PostStateMachineEventAsync($"{GetCashIconActionPrefixState()}_win",token);
    }

    public Task HideCashIconAsync(CancellationToken token)
    {
        return _sceneObject.PostStateMachineEventAsync($"{GetCashIconActionPrefixState()}_hide",token);
    }

    private string GetCashIconActionPrefixState()
    {
        // For a state "X" this yields "X_payout", or "X_payout_last" when the icon is flagged
        // last; the win and hide calls then append "_win" or "_hide", giving for example
        // "X_payout_last_win".
        return $"{_lastJackpotState}_payout{GetLastCashIconConditionalPostfix()}";
    }

    private string GetLastCashIconConditionalPostfix()
    {
        if (!_isLast)
        {
            return string.Empty;
        }
        return "_last";
    }

    protected override void InitializeComponents()
    {
        base.InitializeComponents();
        // The text node is looked up here, so SetCashIconAmount works only after initialization.
        _winAmountText = _sceneObject.FindById<MultilineBitmapTextNode>("txt_jp_wheel_count")!;
    }
}
