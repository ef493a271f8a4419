/*
 * Wraps one jackpot node: a "JP_txt" text node for the prize and a scene whose state is "default"
 * when enabled and "dimmed" otherwise. Index is the node's jackpot number.
 */
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot166.Jackpot
{

    #region usings

    

    using Monosyne.Scene.V3;

    #endregion

    public class Slot166JackpotItem
    {
        private readonly BitmapTextNode _text;
        private readonly ContainerNode _scene;
        
        public int Index { get; }

        public Slot166JackpotItem(ContainerNode scene, int index)
        {
            this._scene = scene;
            _text = scene.FindById<BitmapTextNode>("JP_txt");
            this.Index = index;
        }
        
        public void SetText(string text)
        {
             this._text.SetText(text);
        }

        public void SetState(bool isEnable)
        {
            string state = isEnable ? "default" : "dimmed";
            _scene.PostStateMachineEvent(state);
        }
    }
}
