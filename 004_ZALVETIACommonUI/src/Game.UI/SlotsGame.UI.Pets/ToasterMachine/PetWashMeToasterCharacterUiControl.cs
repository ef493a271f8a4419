/*
 * Wraps a wash-me pet character scene whose path is given with a placeholder. It holds two
 * state-machine nodes: a container and a "washMeCharacter" node nested inside it. Methods in the
 * region send events synchronously. ShowWashMeEndedAnimationAsync is the only call that lets a
 * caller wait for a transition.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.PetCommon.Toaster
{
    [DynamicSceneResource("{PetCommon/ToasterCharacter}/character.object", AsyncStates.Ready)]
    public class PetWashMeToasterCharacterUiControl : UiControl
    {
        /// <summary>
        /// Only WashMeEndedAnim is read by the code; the region methods send their own literals.
        /// </summary>
        public static class States
        {
            public const string WashMe = "washMe";
            public const string WashMeEndedAnim = "washMeEndedAnim";
            public const string Default = "default";
            public const string Kiss = "kiss";
            public const string Toaster = "toaster";
            public const string KissRepeat = "kiss_repeat";
            public const string ToasterRepeat = "toaster_repeat";
        }

        protected ControlNode _petCharacterContainer;
        protected ControlNode _washMeCharacter;

        public PetWashMeToasterCharacterUiControl(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        /// <summary>
        /// Posts the same event as PetCharacterContainer_WashMeEndedAnim but returns the posting
        /// task, so a caller can await the ended animation and cancel through the token.
        /// </summary>
        public Task ShowWashMeEndedAnimationAsync(CancellationToken cancellationToken)
        {
            return _petCharacterContainer.PostStateMachineEventAsync(States.WashMeEndedAnim, cancellationToken);
        }

#region State Machine functions
        public void PetCharacterContainer_WashMe()
        {
            this._petCharacterContainer.StateMachine.SendEvent("washMe");
        }

        public void PetCharacterContainer_WashMeEndedAnim()
        {
            this._petCharacterContainer.StateMachine.SendEvent("washMeEndedAnim");
        }

        /// <summary>
        /// These methods drive the nested character node, which is separate from the container
        /// node.
        /// </summary>
        public void WashMeCharacter_Default()
        {
            this._washMeCharacter.StateMachine.SendEvent("default");
        }

        public void WashMeCharacter_Kiss()
        {
            this._washMeCharacter.StateMachine.SendEvent("kiss");
        }

        public void WashMeCharacter_Toaster()
        {
            this._washMeCharacter.StateMachine.SendEvent("toaster");
        }

        public void WashMeCharacter_KissRepeat()
        {
            this._washMeCharacter.StateMachine.SendEvent("kiss_repeat");
        }

        public void WashMeCharacter_ToasterRepeat()
        {
            this._washMeCharacter.StateMachine.SendEvent("toaster_repeat");
        }
#endregion

        /// <summary>
        /// washMeCharacter is found inside the container, so the container lookup must come first;
        /// both run before base.InitializeComponents.
        /// </summary>
        protected override void InitializeComponents()
        {
            _petCharacterContainer = _sceneObject.FindById<ControlNode>("petCharacterContainer");
            _washMeCharacter = _petCharacterContainer.FindById<ControlNode>("washMeCharacter");

            base.InitializeComponents();
        }
    }
}
