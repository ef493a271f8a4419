/*
 * Shows a tooltip with an upper-cased title, a background holder and a potential-rewards holder.
 * Visibility runs on an outer state machine and vertical placement on an inner one. OnInitialize
 * builds a table from TooltipAlignment to the inner events. Callers place it with
 * SetTooltipPosition and SetTooltipAlignment, fill the title and holders, then call Show or Hide.
 */
#nullable enable

using System;
using System.Collections.Generic;
using TelmeRia.Core;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.RewardsCommon.TooltipDescription;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Monosyne;

namespace ZALVETIA.Common.UI.UserInterface.HatchingGifts;

[SceneResource("HatchingGifts/Common/skuTooltip.object")]
public class HatchingGiftsSkuTooltipUiControl : UiControl
{
    #region States

    /// <summary>
    /// Mirrors the event names sent below; no constant here is read in this class.
    /// </summary>
    public static class States
    {
        public const string Empty = "empty";
        public const string Show = "show";
        public const string Hide = "hide";
        public const string PositionUp = "positionUp";
        public const string PositionDown = "positionDown";
    }

    #endregion

    #region Nodes

    // ReSharper disable InconsistentNaming
    protected ControlNode _tooltipGeneralStates;
    protected ControlNode _tooltipStates;
    protected ContainerNode _bgHolder;
    protected ContainerNode _potentialRewardHolder;
    protected BitmapTextNode _scrollName;

    // ReSharper restore InconsistentNaming

    public ContainerNode BackgroundHolder => _bgHolder;
    public ContainerNode TooltipContentHolder => _potentialRewardHolder;

    #endregion

    #region Model

    /// <summary>
    /// Stays empty until OnInitialize, so alignment requests made earlier are dropped.
    /// </summary>
    private IReadOnlyDictionary<TooltipAlignment, Action> _tooltipAlignmentStates = new Dictionary<TooltipAlignment, Action>();

    #endregion

    #region Constructors

    public HatchingGiftsSkuTooltipUiControl(AbstractNode rootNode) : base(rootNode)
    {
    }

    #endregion

    #region UiControl

    protected override void OnInitialize()
    {
        base.OnInitialize();

        // Only Top and Bottom are mapped; any other TooltipAlignment value has no entry.
        _tooltipAlignmentStates = new Dictionary<TooltipAlignment, Action>
        {
            { TooltipAlignment.Top, TooltipStates_PositionUp },
            { TooltipAlignment.Bottom, TooltipStates_PositionDown }
        };
    }

    #endregion

    #region Public Methods

    public void SetTooltipPosition(Vector2D position)
    {
        // Moves the whole control by setting its own transform, not a child node.
        TransformModel.Position = position;
    }

    public void SetTooltipAlignment(TooltipAlignment alignment)
    {
        // Unmapped alignments are ignored, so the tooltip keeps its previous up or down state.
        if (_tooltipAlignmentStates.ContainsKey(alignment))
        {
            _tooltipAlignmentStates[alignment].Invoke();
        }
    }

    public void Show()
    {
        TooltipGeneralStates_Show();
    }

    public void Hide()
    {
        // Hide sends empty, not the hide event, so the outer machine goes straight to empty.
        TooltipGeneralStates_Empty();
    }

    public void SetTitleColor(Color titleColor)
    {
        // The colour is set on the title node's transform model rather than on its text renderer.
        _scrollName.TransformModel.Color = titleColor;
    }

    public void SetTitleText(string titleText)
    {
        // The title text is upper-cased; a null title throws.
        _scrollName.TextRenderer.Text = titleText.ToUpper();
    }

    #endregion

    #region Swof - KU19HB1NV4YXvkIY4cmY
    // DO NOT MODIFY THIS SECTION
    // AUTO GENERATED CODE

    public void TooltipGeneralStates_Empty() =>
        _tooltipGeneralStates.StateMachine.SendEvent("empty");

    public void TooltipGeneralStates_Show() =>
        _tooltipGeneralStates.StateMachine.SendEvent("show");

    public void TooltipGeneralStates_Hide() =>
        _tooltipGeneralStates.StateMachine.SendEvent("hide");

    public void TooltipStates_PositionUp() =>
        _tooltipStates.StateMachine.SendEvent("positionUp");

    public void TooltipStates_PositionDown() =>
        _tooltipStates.StateMachine.SendEvent("positionDown");

    protected override void InitializeComponents()
    {
        // ReSharper disable InconsistentNaming
        _tooltipGeneralStates = _sceneObject.FindById<ControlNode>("tooltipGeneralStates");
        // Each lookup runs under the previous state node, so bgHolder, potentialRewardHolder and
        // scrollName must sit inside tooltipStates, which sits inside tooltipGeneralStates.
        _tooltipStates = _tooltipGeneralStates.FindById<ControlNode>("tooltipStates");
        _bgHolder = _tooltipStates.FindById<ContainerNode>("bgHolder");
        _potentialRewardHolder = _tooltipStates.FindById<ContainerNode>("potentialRewardHolder");
        _scrollName = _tooltipStates.FindById<BitmapTextNode>("scrollName");
        // ReSharper restore InconsistentNaming

        base.InitializeComponents();
    }

    #endregion

}
