using System.Collections.Generic;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using TelmeRia.Core;
using TelmeRia.Slot.Components;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot238
{
    /// <summary>
    /// The sticky icons of slot 238 (its footer and reels are slot 223's): when a win shows them
    /// (<see cref="Slot238ShowStickyIconsEvent"/>) an object of each sticky icon of the last response is put over the
    /// reels at its place, like slot 223's sticky wilds ("slot/wild{icon}.object" in the engine's animated icons holder);
    /// while the reels animate those icons themselves (<see cref="Slot238HideStickyIconsEvent"/>) the objects are taken away.
    /// </summary>
    internal class Slot238StickyIconComponent : ListenerSlotComponent,
        IListener<Slot238ShowStickyIconsEvent>, IListener<Slot238HideStickyIconsEvent>
    {
        private const string StickyFileTemplate = "slot/wild{0}.object";

        private readonly List<AbstractNode> _stickyObjects = new List<AbstractNode>();
        private ContainerNode _stickyHolder;
        private ReelEngine _reelEngine;

        public override void Initialize()
        {
            base.Initialize();
            var environment = (MultiEngineMachineEnvironment)MachineEnvironment;
            var animIconHolderFormat = environment.MultiSlotParams.Params[0].ResourceConvention.AnimIconHolderName;
            _stickyHolder = MachineEnvironment.SlotScene.BfSearch<ContainerNode>(string.Format(animIconHolderFormat, 0));
            _reelEngine = environment.MultiReelEngines.ReelEngines[0];
        }

        public void Handle(Slot238ShowStickyIconsEvent message)
        {
            RemoveStickyObjects();
            foreach (var stickyIcon in LastResponse.FromStickyIndexes())
            {
                var stickyObject = MachineEnvironment.ResourceFactory.Load<AbstractNode>(string.Format(StickyFileTemplate, stickyIcon.DrawableIndex));
                stickyObject.TransformModel.Position = new Vector2D(_reelEngine.ReelConfig.SymbolSize.X * stickyIcon.Reel,
                    _reelEngine.ReelConfig.SymbolSize.Y * stickyIcon.Line);
                _stickyHolder.AddChild(stickyObject);
                _stickyObjects.Add(stickyObject);
                stickyObject.PostStateMachineEvent("anim");
            }
        }

        public void Handle(Slot238HideStickyIconsEvent message)
        {
            RemoveStickyObjects();
        }

        public override void Unload(LoadContext context)
        {
            RemoveStickyObjects();
            base.Unload(context);
        }

        private void RemoveStickyObjects()
        {
            _stickyObjects.ForEach(x => x.RemoveFromParentAndDispose());
            _stickyObjects.Clear();
        }
    }
}
