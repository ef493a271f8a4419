using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Components.BigIcon.Control
{
    /// <summary>
    /// A big icon made from its prefab (the slots name it by a DynamicSlotResource): it plays its "play" animation
    /// (the state Slot87's big icon controller times), and it is the node the big icon holder shows.
    /// </summary>
    public class BigIconUiControl : UiControl, IBigIconUiControl
    {
        private const string PlayState = "play";

        public AbstractNode Node => this;

        public BigIconUiControl(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        public virtual Task PlayAsync(CancellationToken token)
            => _sceneObject
                .PostStateMachineEventAsync(PlayState, token)
                .WithCancellation(token);

        public virtual int PlayDuration()
            => (int)Node.Children
                .First()
                .GetStateMachineAction(PlayState)
                .DurationInMilliseconds;
    }
}
