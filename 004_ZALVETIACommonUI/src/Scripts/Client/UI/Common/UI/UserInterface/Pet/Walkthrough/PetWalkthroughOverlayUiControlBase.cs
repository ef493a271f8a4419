/*
 * Holds the step logic that concrete walkthrough overlays configure. A subclass supplies the Steps
 * and Name nodes and fills StepMap and HideStepMap. ShowStep then posts the event for a numeric
 * step, and HideStepAsync posts the hide event for whichever mapped step the control is currently
 * in.
 */
namespace ZALVETIA.Common.UI.UserInterface.Pet.Walkthrough
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Slots.Common.Screen;

    public class PetWalkthroughOverlayUiControlBase : UiControl
    {
        public virtual event Action EggClick;

        public virtual event Action YesClick;

        public virtual event Action NameIntroClick;

        public virtual event Action NextClick;

        public virtual event Action LevelRewardsClick;

        public virtual event Action BonusClick;

        public virtual event Action LetsGoClick;

        public virtual event Action LetsGo0Click;

        public virtual event Action WowClick;

        protected ControlNode Steps { get; set; }

        protected MultilineBitmapTextNode Name { get; set; }

        protected readonly IDictionary<string, string> HideStepMap = new Dictionary<string, string>();

        protected readonly IDictionary<int, string> StepMap = new Dictionary<int, string>();

        public PetWalkthroughOverlayUiControlBase(AbstractNode rootNode)
            : base(rootNode)
        {}

        public void ProvideName(string name)
        {
            this.Name.TextRenderer.Text = name;
        }

        public void ShowStep(int stepId)
        {
            if (!this.StepMap.ContainsKey(stepId))
            {
                // Unknown ids fall back to entry 0, so StepMap must contain key 0 or this lookup
                // throws.
                this.Steps.PostStateMachineEvent(this.StepMap[0]);
                return;
            }

            this.Steps.PostStateMachineEvent(this.StepMap[stepId]);
        }

        public Task HideStepAsync(CancellationToken token)
        {
            // Takes the first map entry whose key is the current state. With no match,
            // FirstOrDefault yields a default pair whose Value is null, so no event is posted and
            // an already completed task is returned.
            var hideStateName = this.HideStepMap.FirstOrDefault(t => this.Steps.IsInState(t.Key)).Value;

            return !string.IsNullOrEmpty(hideStateName)
                ? this.Steps.PostStateMachineEventAsync(hideStateName, token)
                : Task.CompletedTask;
        }
    }
}
