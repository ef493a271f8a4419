/*
 * Wraps the jackpot popup scene in a layout with three animated parts, pet, page and char, which
 * are driven through their state machines by string events, plus a bitmap text that shows the
 * total win. InitializeComponents must run before any other member, because every method uses the
 * nodes it looks up. Callers choose the jackpot look by sending a page event and set the prize
 * text. They then play pet and char animations either without waiting or through the async
 * variants, which return a task to await.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using ZALVETIA.Common.UI.UserInterface.Popups;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.Jackpots.Popup;

[SceneResource(@"game310/slot/popups/jackpot/scene.object")]
public class Slot310JackpotPopup : PopupV3Layout<Unit>
{
    /// <summary>
    /// Event names the state machines accept. The methods below send the same values as string
    /// literals, so a renamed state has to be changed in both places.
    /// </summary>
    public static class States
    {
        public const string Default = "default";
        public const string Win = "Win";
        public const string WinRepeat = "Win_repeat";
        public const string Minor = "minor";
        public const string Mini = "mini";
        public const string Major = "major";
        public const string Grand = "grand";
    }

    private ControlNode _node;
    protected ControlNode _pet;
    protected ControlNode _page;
    protected ControlNode _char;
    protected BitmapTextNode _totalWin_text;
    
    public Slot310JackpotPopup(ContainerNode node) : base(node)
    {
    }

    /// <summary>
    /// Posts the given name unchanged as a page event, so it is expected to match one of the page
    /// states such as minor or grand.
    /// </summary>
    public void SetJackpot(string jackpotName)
    {
        _page.PostStateMachineEvent(jackpotName);
    }

    public void SetTotalWin(string prize)
    {
        _totalWin_text.TextRenderer.Text = prize;
    }

    public void Pet_Default()
    {
        _pet.StateMachine.SendEvent("default");
    }

    public void Pet_Win()
    {
        _pet.StateMachine.SendEvent("Win");
    }

    public void Pet_WinRepeat()
    {
        _pet.StateMachine.SendEvent("Win_repeat");
    }

    public void Page_Minor()
    {
        _page.StateMachine.SendEvent("minor");
    }

    public void Page_Mini()
    {
        _page.StateMachine.SendEvent("mini");
    }

    public void Page_Major()
    {
        _page.StateMachine.SendEvent("major");
    }

    public void Page_Grand()
    {
        _page.StateMachine.SendEvent("grand");
    }

    public void Char_Default()
    {
        _char.StateMachine.SendEvent("default");
    }

    public void Char_Win()
    {
        _char.StateMachine.SendEvent("Win");
    }

    public void Char_WinRepeat()
    {
        _char.StateMachine.SendEvent("Win_repeat");
    }

    /// <summary>
    /// Unlike the void methods, these post the event and return its task, so the caller can await
    /// it and cancel it through the token.
    /// </summary>
    public Task Pet_Win_Async(CancellationToken token = default)
    {
        return _pet.PostStateMachineEventAsync("Win", token);
    }

    public Task Page_Minor_Async(CancellationToken token = default)
    {
        return _page.PostStateMachineEventAsync("minor", token);
    }

    public Task Page_Mini_Async(CancellationToken token = default)
    {
        return _page.PostStateMachineEventAsync("mini", token);
    }

    public Task Page_Major_Async(CancellationToken token = default)
    {
        return _page.PostStateMachineEventAsync("major", token);
    }

    public Task Page_Grand_Async(CancellationToken token = default)
    {
        return _page.PostStateMachineEventAsync("grand", token);
    }

    public Task Char_Win_Async(CancellationToken token = default)
    {
        return _char.PostStateMachineEventAsync("Win", token);
    }
    
    /// <summary>
    /// Nodes are looked up by id in the scene before the base initialization runs. totalWin_text is
    /// searched for under the page node, so it must be a descendant of page.
    /// </summary>
    protected override void InitializeComponents()
    {
        _pet = _sceneObject.FindById<ControlNode>("pet");
        _page = _sceneObject.FindById<ControlNode>("page");
        _char = _sceneObject.FindById<ControlNode>("char");
        _totalWin_text = _page.FindById<BitmapTextNode>("totalWin_text");
        
        base.InitializeComponents();
    }
}
