using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Components.BigIcon.Control
{
    /// <summary>
    /// A big icon's prefab (the icon's object for its height and width in cells), played by its "play" state (as slot
    /// 167's big icons play theirs).
    /// </summary>
    [DynamicSlotResource("slot/icons/icon_{0}/{1}_{2}.object")]
    public class BigIconUiControl : UiControl, IBigIconUiControl
    {
        private const string PlayState = "play";

        public AbstractNode Node => this;

        public BigIconUiControl(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        public virtual Task PlayAsync(CancellationToken token)
            => _sceneObject.PostStateMachineEventAsync(PlayState, token).WithCancellation(token);

        public virtual int PlayDuration()
            => (int)Node.Children.First().GetStateMachineAction(PlayState).DurationInMilliseconds;
    }
}
