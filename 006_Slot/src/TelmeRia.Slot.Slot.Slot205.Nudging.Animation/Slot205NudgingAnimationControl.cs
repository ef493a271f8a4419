/*
 * Control built from the slot/animations/toad scene object that drives its state machine with
 * events named by position. For position 3 it posts tongue_3_up or tongue_3_down. Each task comes
 * from PostStateMachineEventAsync with the given token.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot205.Nudging.Animation;

[SlotResource("slot/animations/toad/scene.object")]
public class Slot205NudgingAnimationControl : UiControl
{
    private const string UpStatePatternId = "tongue_{0}_up";
    private const string DownStatePatternId = "tongue_{0}_down";

    public Slot205NudgingAnimationControl(AbstractNode rootNode) : base(rootNode)
    {
    }
    
    public Task MoveUpAsync(int position, CancellationToken token) => 
        _sceneObject.PostStateMachineEventAsync(string.Format(UpStatePatternId, position), token);  
    
    public Task MoveDownAsync(int position, CancellationToken token) => 
        _sceneObject.PostStateMachineEventAsync(string.Format(DownStatePatternId, position), token);
}
