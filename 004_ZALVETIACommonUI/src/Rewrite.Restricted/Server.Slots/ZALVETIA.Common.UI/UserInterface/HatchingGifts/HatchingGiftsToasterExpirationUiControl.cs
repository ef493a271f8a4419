/*
 * Plays the toaster's expiry element through one state machine with empty, intro, static and outro
 * states. Show and Hide send intro and outro on every call without checking the current state.
 * IsShown lets a caller check first, and it treats intro and static as visible.
 */
#nullable enable

using TelmeRia.Core;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.HatchingGifts;

[NotUniquePerMoment(3)]
[SceneResource("HatchingGifts/Toaster/expires.object")]
public class HatchingGiftsToasterExpirationUiControl : UiControl
{
    #region States

    public static class States
    {
        public const string Empty = "empty";
        public const string Intro = "intro";
        public const string Static = "static";
        public const string Outro = "outro";
    }

    #endregion

    #region Nodes

    // ReSharper disable InconsistentNaming
    protected ControlNode _expiresStates;

    // ReSharper restore InconsistentNaming

    public bool IsShown => _expiresStates.IsInState(States.Intro) || _expiresStates.IsInState(States.Static);

    #endregion

    #region Constructors

    public HatchingGiftsToasterExpirationUiControl(AbstractNode rootNode) : base(rootNode)
    {
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Hide plays outro rather than jumping to empty, unlike ExpiresStates_Empty.
    /// </summary>
    public void Hide()
    {
        ExpiresStates_Outro();
    }

    public void Show()
    {
        // Sends intro even if the element is already shown, so a caller wanting no restart must
        // test IsShown first.
        ExpiresStates_Intro();
    }

    #endregion

    #region Swof - yvICIyIPilACLhLfqSPO
    // DO NOT MODIFY THIS SECTION
    // AUTO GENERATED CODE

    public void ExpiresStates_Empty() =>
        _expiresStates.StateMachine.SendEvent("empty");

    public void ExpiresStates_Intro() =>
        _expiresStates.StateMachine.SendEvent("intro");

    public void ExpiresStates_Static() =>
        _expiresStates.StateMachine.SendEvent("static");

    public void ExpiresStates_Outro() =>
        _expiresStates.StateMachine.SendEvent("outro");

    protected override void InitializeComponents()
    {
        // ReSharper disable InconsistentNaming
        _expiresStates = _sceneObject.FindById<ControlNode>("expiresStates");
        // ReSharper restore InconsistentNaming

        base.InitializeComponents();
    }

    #endregion

}
