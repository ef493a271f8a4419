using System.Collections.Generic;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.PopupsComponents.Scatter;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Components.ProgressPanel
{
    /// <summary>
    /// The bonus game that a progress panel (or a scatter) starts for the minigames of <see cref="BonusIds"/>: it asks
    /// the server through <see cref="MiniGameRequestor"/> and shows its popups made by <see cref="UiControlFactory"/>.
    /// </summary>
    public abstract class ProgressBonus : ISlotBonus
    {
        protected readonly IEventAggregator EventAggregator;

        protected IScatterGameRequestor MiniGameRequestor { get; private set; }
        protected ISlotUiControlFactory UiControlFactory { get; private set; }

        public List<int> BonusIds { get; } = new List<int>();

        protected ProgressBonus(IEventAggregator eventAggregator)
        {
            EventAggregator = eventAggregator;
        }

        /// <summary>Adds a minigame id that starts this bonus.</summary>
        public ProgressBonus WithBonusId(int bonusId)
        {
            BonusIds.Add(bonusId);
            return this;
        }

        /// <summary>Adds the minigame ids that start this bonus.</summary>
        public ProgressBonus WithIds(IEnumerable<int> bonusIds)
        {
            BonusIds.AddRange(bonusIds);
            return this;
        }

        public virtual void InitializeData(MachineEnvironment machineEnvironment)
        {
#pragma warning disable CS0618 // the popups of the progress bonuses take the requestor over the machine's scatter request
            MiniGameRequestor = new ScatterGameRequestor(machineEnvironment.DoScatterRequestAsync);
#pragma warning restore CS0618
            UiControlFactory = machineEnvironment.SlotUiControlFactory;
        }

        public abstract Task<ProgressBonusResult> Run(SpinResult spinResult);

        /// <summary>The base bonus loads nothing of its own.</summary>
        public virtual void UnloadBonus()
        {
        }
    }
}
