/*
 * Plays re-spin sound effects by id. The controller builds a Slot339ReSpinSounds control through
 * the UI factory in Initialize, and each Play method passes a fixed node id to PlaySound.
 * PlaySound looks that id up among the nodes collected when the control's components were
 * initialized.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TelmeRia.Core.Sounds;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot339.ReSpins.Sounds;

public class Slot339ReSpinSoundController
{
    private readonly ISlotUiControlFactory _controlFactory;
    private Slot339ReSpinSounds _reSpinSounds;

    public Slot339ReSpinSoundController(ISlotUiControlFactory controlFactory)
    {
        _controlFactory = controlFactory;
    }

    /// <summary>
    /// Must complete before any Play method is called, because those methods use _reSpinSounds
    /// without a null check.
    /// </summary>
    public async Task Initialize()
    {
        _reSpinSounds = await _controlFactory.CreateAndInitializeAsync<Slot339ReSpinSounds>();
    }

    public void PlayGoldBagWinSound()
    {
        _reSpinSounds.PlaySound("rsg_win");
    }

    public void PlaySilverBagWinSound()
    {
        _reSpinSounds.PlaySound("rss_win");
    }

    public void PlayCollectCoinsSound()
    {
        _reSpinSounds.PlaySound("collect_coins");
    }

    public void PlayPlusOneDissapearSound()
    {
        _reSpinSounds.PlaySound("one_disappear");
    }
}

[DynamicSlotResource("slot/stickyicons/sound.object")]
public class Slot339ReSpinSounds : UiControl
{
    /// <summary>
    /// Node ids looked up in the loaded scene object; PlaySound can only find ids listed here.
    /// </summary>
    private readonly List<string> soundNodesIds = new List<string>
    {
        "one_disappear",
        "rss_win",
        "rsg_win",
        "collect_coins"
    };

    private List<ControlNode> soundNodes = new List<ControlNode>();

    public Slot339ReSpinSounds(AbstractNode rootNode) : base(rootNode)
    {
    }

    public void PlaySound(string soundId)
    {
        // An id with no matching node makes List.Find return null, and the null-conditional calls
        // then turn the call into a silent no-op; the same happens when the node yields no sound.
        var soundNode = soundNodes.Find(node => node.Id == soundId);
        var sound = soundNode?.ExtractSound();
        sound?.Player.Play();
    }

    protected override void InitializeComponents()
    {
        base.InitializeComponents();

        foreach (var soundNodeId in soundNodesIds)
        {
            soundNodes.Add(_sceneObject.FindById<ControlNode>(soundNodeId));
        }
    }
}
