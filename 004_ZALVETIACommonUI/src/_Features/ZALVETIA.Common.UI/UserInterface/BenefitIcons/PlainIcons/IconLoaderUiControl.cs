/*
 * A clickable icon slot that raises IconClick when a touch on its touch area is released. It
 * exposes the icon holder node so callers can add icon content, and reports that node's centre
 * point. Both nodes are bound in InitializeComponents before OnInitialize wires the touch handler.
 */
using System;
using Monosyne;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;

namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons.PlainIcons;

[NotUniquePerMoment(90)]
[DynamicSceneResource("UnifiedBenefitIcons/CommonIcons{Standard}/iconLoader.object")]
public class IconLoaderUiControl : LayoutElementUiControl
{
    /// <summary>
    /// Raised once for each release event on the touch area; press and move events do not raise it.
    /// </summary>
    public event Action IconClick;

    public ContainerNode IconHolder => _iconHolder;
    /// <summary>
    /// Only stored here for callers; nothing in this control reads it.
    /// </summary>
    public string IconUrl { get; set; }

    public IconLoaderUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
    {
    }

    protected override void OnInitialize()
    {
        base.OnInitialize();
        // Subscribed once per control in OnInitialize, so _touchArea must already be bound by
        // then.
        _touchArea.TouchEvent += (_, touchEvent) =>
        {
            if (touchEvent is UpEvent)
            {
                IconClick?.Invoke();
            }
        };
    }

    public Vector2D GetCenterPosition()
    {
        // Uses the holder node's centre, not the root control's.
        return _iconHolder.GetNodeCenter();
    }

    #region UIGeneration

    #region BindingsDeclaration

    protected ControlNode _iconHolder;
    protected WidgetNode _touchArea;

    #endregion

    protected override void InitializeComponents()
    {
        _iconHolder = _sceneObject.FindById<ControlNode>("iconHolder");
        _touchArea = _sceneObject.FindById<WidgetNode>("touchArea");
        base.InitializeComponents();
    }

    #endregion
}
