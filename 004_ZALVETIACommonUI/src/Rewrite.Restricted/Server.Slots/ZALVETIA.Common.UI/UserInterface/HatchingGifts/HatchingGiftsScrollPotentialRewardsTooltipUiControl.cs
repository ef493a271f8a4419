/*
 * Drives the potential-rewards tooltip through two scene state machines. One handles visibility
 * (empty, intro, static, outro) and the other handles which side the tooltip points to.
 * InitializeComponents resolves the nodes, each one searched under the node found before it.
 * OnInitialize then builds an index-to-position table so callers can pick a direction by slot
 * index. Callers set the title and position, then call ShowTooltip or HideTooltip, which send an
 * event only when visibility would change.
 */
#nullable enable

using System;
using System.Collections.Generic;
using TelmeRia.Core;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Monosyne;


namespace ZALVETIA.Common.UI.UserInterface.HatchingGifts;

[SceneResource("HatchingGifts/ScrollCenter/scrollPotentialRewardsTooltip.object")]
[NotUniquePerMoment(5)]
public class HatchingGiftsScrollPotentialRewardsTooltipUiControl : UiControl
{
    #region States

    /// <summary>
    /// State names as strings matching the events sent below; only Intro and Static are read in
    /// this class, by IsTooltipShown.
    /// </summary>
    public static class States
    {
        public const string Empty = "empty";
        public const string Intro = "intro";
        public const string Static = "static";
        public const string Outro = "outro";

        public const string TooltipUp = "tooltipUp";
        public const string TooltipLeft = "tooltipLeft";
        public const string TooltipRight = "tooltipRight";
    }

    #endregion

    #region Model

    /// <summary>
    /// Maps slot index to a position event. It stays empty until OnInitialize fills it, so any
    /// SetTooltipPositionState call made before then does nothing.
    /// </summary>
    private IReadOnlyList<Action> _tooltipPositionStatesList = [];

    #endregion

    #region Nodes

    // ReSharper disable InconsistentNaming
    protected ControlNode _tooltipStates;
    protected ControlNode _tooltipPositionStates;
    protected ContainerNode _tooltipContentHolder;
    protected BitmapTextNode _txtTitle;

    // ReSharper restore InconsistentNaming

    public ContainerNode TooltipContentHolder => _tooltipContentHolder;

    /// <summary>
    /// The tooltip counts as shown while entering or resting; empty and outro both count as hidden.
    /// </summary>
    private bool IsTooltipShown =>
        _tooltipStates.IsInState(States.Intro)
        || _tooltipStates.IsInState(States.Static);

    #endregion

    #region Constructors

    public HatchingGiftsScrollPotentialRewardsTooltipUiControl(AbstractNode rootNode) : base(rootNode)
    {
    }

    #endregion

    #region UiControl

    protected override void OnInitialize()
    {
        base.OnInitialize();

        InitializeTooltipPositionStatesList();
    }

    private void InitializeTooltipPositionStatesList()
    {
        // List order sets the mapping: slot 0 points right, 1 up, 2 left. The method groups read
        // _tooltipPositionStates when invoked, not when the list is built.
        _tooltipPositionStatesList =
        [
            TooltipPositionStates_TooltipRight,
            TooltipPositionStates_TooltipUp,
            TooltipPositionStates_TooltipLeft
        ];
    }

    #endregion

    #region Public Methods

    public void SetTooltipPositionState(int slotIndex)
    {
        // Out-of-range indices, for example -1 or 3 with three entries, are ignored rather than
        // thrown.
        if (slotIndex < 0 || slotIndex >= _tooltipPositionStatesList.Count)
        {
            return;
        }

        _tooltipPositionStatesList[slotIndex].Invoke();
    }

    public void SetTitleText(string title)
    {
        // The title is always shown upper-cased; a null title throws.
        _txtTitle.TextRenderer.Text = title.ToUpper();
    }

    public void ShowTooltip()
    {
        // Intro is skipped while the tooltip is already entering or static, so repeated calls do
        // not restart it; from outro or empty it starts intro.
        if (!IsTooltipShown)
        {
            TooltipStates_Intro();
        }
    }

    public void HideTooltip()
    {
        // Hiding jumps straight to empty rather than playing outro, and does nothing while the
        // tooltip is already empty or in outro.
        if (IsTooltipShown)
        {
            TooltipStates_Empty();
        }
    }

    #endregion

    #region Swof - m8lwHzbxtlrpMs6pz982
    // DO NOT MODIFY THIS SECTION
    // AUTO GENERATED CODE

    public void TooltipStates_Empty() =>
        _tooltipStates.StateMachine.SendEvent("empty");

    public void TooltipStates_Intro() =>
        _tooltipStates.StateMachine.SendEvent("intro");

    public void TooltipStates_Static() =>
        _tooltipStates.StateMachine.SendEvent("static");

    public void TooltipStates_Outro() =>
        _tooltipStates.StateMachine.SendEvent("outro");

    public void TooltipPositionStates_TooltipUp() =>
        _tooltipPositionStates.StateMachine.SendEvent("tooltipUp");

    public void TooltipPositionStates_TooltipLeft() =>
        _tooltipPositionStates.StateMachine.SendEvent("tooltipLeft");

    public void TooltipPositionStates_TooltipRight() =>
        _tooltipPositionStates.StateMachine.SendEvent("tooltipRight");

    protected override void InitializeComponents()
    {
        // ReSharper disable InconsistentNaming
        _tooltipStates = _sceneObject.FindById<ControlNode>("tooltipStates");
        // Lookups are nested: tooltipPositionStates is searched under tooltipStates, and the
        // content holder and title are searched under that, so the scene tree must keep this
        // nesting.
        _tooltipPositionStates = _tooltipStates.FindById<ControlNode>("tooltipPositionStates");
        _tooltipContentHolder = _tooltipPositionStates.FindById<ContainerNode>("tooltipContentHolder");
        _txtTitle = _tooltipPositionStates.FindById<BitmapTextNode>("txtTitle");
        // ReSharper restore InconsistentNaming

        base.InitializeComponents();
    }

    #endregion
}
