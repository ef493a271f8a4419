/*
 * Switches the slot background to match the stage: once in Initialize from the start-game
 * response, then on every new-level event.
 */
using TelmeRia.Slot.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot235
{
    internal class Slot235StageBackgroundComponent : ListenerSlotComponent, IListener<Slot235Events.NewLevelAchieved>
    {
        private AbstractNode _background;
        private readonly string  _backgroundId;

        public Slot235StageBackgroundComponent(string backgroundId = "bg")
        {
            _backgroundId = backgroundId;
        }

        public override void Initialize()
        { 
            _background = MachineEnvironment.SlotScene.FindById<AbstractNode>(_backgroundId);
            ChangeBackground(StartGameResponse.GameStage);
        }

        protected virtual void ChangeBackground(int stageId)
        {
            // Posts bg_ followed by the stage id, so stage 2 posts bg_2; derived classes may
            // override this.
            _background.PostStateMachineEvent($"bg_{stageId}");
        }

        public void Handle(Slot235Events.NewLevelAchieved message)
        {
            ChangeBackground(message.Level);
        }
    }
}
