/*
 * Drives the bonus content scene, which has a group node of items and three item nodes, each with
 * its own state machine. InitializeComponents must run first, binding every node by id. The other
 * methods then send named events to those state machines. Win posts an event built from a mode id,
 * while the Items_ and ItemN_ methods send fixed events whose names match those in States.
 */
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot376.BuyBonus;

/// <summary>
/// Binds the control to this scene resource, whose node ids are the ones looked up in
/// InitializeComponents.
/// </summary>
[SceneResource("game376/slot/play_bonus/content.object")]
public class Slot376BuyBonusItemsUiControl : UiControl
{
    /// <summary>
    /// These fields stay null until InitializeComponents runs, so every method here needs
    /// initialization first.
    /// </summary>
    protected ControlNode _items;
    protected ControlNode _item_2;
    protected ControlNode _item_1;
    protected ControlNode _item_0;
    protected RasterizerNode _item_2win;
    protected RasterizerNode _item_1win;
    protected RasterizerNode _item_0win;
    protected RasterizerNode _item_2win_static;
    protected RasterizerNode _item_1win_static;
    protected RasterizerNode _item_0win_static;
    protected RasterizerNode _win;

    public Slot376BuyBonusItemsUiControl(AbstractNode rootNode) : base(rootNode)
    {
    }

    /// <summary>
    /// Posts rather than sends, and builds the event from the id; for example, mode 3 posts show_3.
    /// Only ids 1 to 7 match a show event listed in States.
    /// </summary>
    public void Win(int freeSpinModeId) => _items.PostStateMachineEvent($"show_{freeSpinModeId}");

    /// <summary>
    /// The Items_ methods drive the group node through its default, anim and numbered show events.
    /// </summary>
    public void Items_Default() => _items.StateMachine.SendEvent("default");

    public void Items_Anim() => _items.StateMachine.SendEvent("anim");

    public void Items_Show1() => _items.StateMachine.SendEvent("show_1");

    public void Items_Show2() => _items.StateMachine.SendEvent("show_2");

    public void Items_Show3() => _items.StateMachine.SendEvent("show_3");

    public void Items_Show4() => _items.StateMachine.SendEvent("show_4");

    public void Items_Show5() => _items.StateMachine.SendEvent("show_5");

    public void Items_Show6() => _items.StateMachine.SendEvent("show_6");

    public void Items_Show7() => _items.StateMachine.SendEvent("show_7");

    /// <summary>
    /// Each item takes the same six events: default, win, win_static, dim, dim_static and hidden.
    /// ItemN_ methods target item_N only.
    /// </summary>
    public void Item2_Default() => _item_2.StateMachine.SendEvent("default");

    public void Item2_Win() => _item_2.StateMachine.SendEvent("win");

    public void Item2_WinStatic() => _item_2.StateMachine.SendEvent("win_static");

    public void Item2_Dim() => _item_2.StateMachine.SendEvent("dim");

    public void Item2_DimStatic() => _item_2.StateMachine.SendEvent("dim_static");

    public void Item2_Hidden() => _item_2.StateMachine.SendEvent("hidden");

    public void Item1_Default() => _item_1.StateMachine.SendEvent("default");

    public void Item1_Win() => _item_1.StateMachine.SendEvent("win");

    public void Item1_WinStatic() => _item_1.StateMachine.SendEvent("win_static");

    public void Item1_Dim() => _item_1.StateMachine.SendEvent("dim");

    public void Item1_DimStatic() => _item_1.StateMachine.SendEvent("dim_static");

    public void Item1_Hidden() => _item_1.StateMachine.SendEvent("hidden");

    public void Item0_Default() => _item_0.StateMachine.SendEvent("default");

    public void Item0_Win() => _item_0.StateMachine.SendEvent("win");

    public void Item0_WinStatic() => _item_0.StateMachine.SendEvent("win_static");

    public void Item0_Dim() => _item_0.StateMachine.SendEvent("dim");

    public void Item0_DimStatic() => _item_0.StateMachine.SendEvent("dim_static");

    public void Item0_Hidden() => _item_0.StateMachine.SendEvent("hidden");

    /// <summary>
    /// Items are found under the items node and win nodes under their own item, so the lookups must
    /// run in this order.
    /// </summary>
    protected override void InitializeComponents()
    {
        _items = _sceneObject.FindById<ControlNode>("items");
        _item_2 = _items.FindById<ControlNode>("item_2");
        _item_1 = _items.FindById<ControlNode>("item_1");
        _item_0 = _items.FindById<ControlNode>("item_0");
        _item_2win = _item_2.FindById<RasterizerNode>("win");
        _item_1win = _item_1.FindById<RasterizerNode>("win");
        _item_0win = _item_0.FindById<RasterizerNode>("win");
        _item_2win_static = _item_2.FindById<RasterizerNode>("win_static");
        _item_1win_static = _item_1.FindById<RasterizerNode>("win_static");
        _item_0win_static = _item_0.FindById<RasterizerNode>("win_static");
        // This win node is searched inside item_0's static win node, not at the top level.
        _win = _item_0win_static.FindById<RasterizerNode>("win");
        // Base initialization runs only after every node field is bound.
        base.InitializeComponents();
    }

    /// <summary>
    /// Names the event strings used above. The methods pass string literals, so a renamed state
    /// must change in both places.
    /// </summary>
    public static class States
    {
        public const string Default = "default";
        public const string Anim = "anim";
        public const string Show1 = "show_1";
        public const string Show2 = "show_2";
        public const string Show3 = "show_3";
        public const string Show4 = "show_4";
        public const string Show5 = "show_5";
        public const string Show6 = "show_6";
        public const string Show7 = "show_7";

        public const string Win = "win";
        public const string WinStatic = "win_static";
        public const string Dim = "dim";
        public const string DimStatic = "dim_static";
        public const string Hidden = "hidden";
    }
}
