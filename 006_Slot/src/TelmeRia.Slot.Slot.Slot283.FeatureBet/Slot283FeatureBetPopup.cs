/*
 * A Slot283 variant of the feature bet popup that pairs each bet button with a scene node named
 * line0, line1 and so on. Selecting an id lights up every button and line from that id down to 0.
 * A button press also plays the button's anim event and the line's upgrade event together and
 * waits for both to finish.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot273.FeatureBet;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot283.FeatureBet;

public class Slot283FeatureBetPopup : Slot273FeatureBetPopup
{
    private readonly List<AbstractNode> _lineObjectList = new();
    
    public Slot283FeatureBetPopup(ControlNode node) : base(node)
    { }

    public override void SetSelectedValue(int id)
    {
        // Line nodes are looked up once, one per button, the first time a value is set.
        if(_lineObjectList.IsNullOrEmpty())
            FindLineObject();
        
        _buttonNodes.ForEach(i =>           i.PostStateMachineEvent("disable"));
        _lineObjectList.ForEach(i => i.        PostStateMachineEvent("inactive"));
        
        // For id 2, lines and buttons 0, 1 and 2 end active and enabled, while all higher ones
        // stay inactive and disabled. The id must be below the button count.
        for (var i = id; i >= 0; i--)
        {
            _lineObjectList[i].PostStateMachineEvent("active");
            _buttonNodes[i].PostStateMachineEvent("enable");
        }
    }

    protected override async Task SelectButtonAsync(int id)
    {
        SetSelectedValue(id);
        
        var buttonAnimTask = _buttonNodes[id].PostStateMachineEventAsync("anim",    _cancelationToken);
        var upgradeTask    = _lineObjectList[id].PostStateMachineEventAsync("upgrade", _cancelationToken);

        await Task.WhenAll(buttonAnimTask, upgradeTask);
    }

    private void FindLineObject()
    {
        for (var i = 0; i < _buttonNodes.Count; i++)
        {
            var nodeObj = _sceneObject.FindById<AbstractNode>("line"+i);
            _lineObjectList.Add(nodeObj);
        }
    }

}
