/*
 * Defines the toaster popup layout, a PopupV3Layout with Unit as its type argument. It holds two
 * containers, one for the toaster and one for the scroll replacement area, and callers reach both
 * through read-only properties. Its popupStates node switches between static and empty, and both
 * holders are found under that node.
 */
#nullable enable

using ZALVETIA.Common.UI.UserInterface.Popups;
using TelmeRia.Core;
using Monosyne.Scene.V3;
using Newtonsoft.Json;
using Slots.Common.Scene.Resources;
using Monosyne;

namespace ZALVETIA.Common.UI.UserInterface.HatchingGifts;

[SceneResource("HatchingGifts/ToasterPopup/scene.object")]
public class HatchingGiftsToasterPopupUiControl : PopupV3Layout<Unit>
{
    #region States

    public static class States
    {
        public const string Static = "static";
        public const string Empty = "empty";
    }

    #endregion

    #region Nodes

    // ReSharper disable InconsistentNaming
    protected ControlNode _popupStates;
    protected ContainerNode _toasterHolder;
    protected ContainerNode _scrollReplacementAreaHolder;

    // ReSharper restore InconsistentNaming

    public ContainerNode ScrollReplacementAreaHolder => _scrollReplacementAreaHolder;

    public ContainerNode ToasterHolder => _toasterHolder;

    #endregion

    #region Constructors

    public HatchingGiftsToasterPopupUiControl(
        ContainerNode node
    ) : base(node)
    {
    }

    #endregion

    #region Popup

    /// <summary>
    /// Returns true for every back navigation without changing any state; what that result means is
    /// decided by the PopupV3Layout base.
    /// </summary>
    public override bool OnNavigateBack()
    {
        return true;
    }

    #endregion

    #region Swof - zxsb8dnyHtqOmfL6BOM7
    // DO NOT MODIFY THIS SECTION
    // AUTO GENERATED CODE

    public void PopupStates_Static() =>
        _popupStates.StateMachine.SendEvent("static");

    public void PopupStates_Empty() =>
        _popupStates.StateMachine.SendEvent("empty");

    protected override void InitializeComponents()
    {
        // ReSharper disable InconsistentNaming
        _popupStates = _sceneObject.FindById<ControlNode>("popupStates");
        // Both holders are searched under popupStates, so they must be its descendants in the
        // scene.
        _toasterHolder = _popupStates.FindById<ContainerNode>("toasterHolder");
        _scrollReplacementAreaHolder = _popupStates.FindById<ContainerNode>("scrollReplacementAreaHolder");
        // ReSharper restore InconsistentNaming

        base.InitializeComponents();
    }

    #endregion
}
