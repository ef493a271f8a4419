using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using Slots.Common.Controllers;

namespace TelmeRia.Shared.Slot.SlotControllerBaseInfra
{
    /// <summary>
    /// Creates the slot's controller of the given type through the controller factory, when its condition (if it
    /// has one) is satisfied; the controller launcher starts it.
    /// </summary>
    public class SlotControllerFactory<T> : ISlotControllerFactory where T : ControllerBase
    {
        private readonly IControllerFactory _controllerFactory;
        private readonly ICondition _condition;

        public SlotControllerFactory(IControllerFactory controllerFactory)
            : this(controllerFactory, null)
        {
        }

        public SlotControllerFactory(IControllerFactory controllerFactory, ICondition condition)
        {
            _controllerFactory = controllerFactory;
            _condition = condition;
        }

        public bool NeedToCreate()
        {
            return _condition == null || _condition.IsSatisfied();
        }

        public async Task<ControllerBase> CreateAsync(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            return await _controllerFactory.CreateEx<T>().BuildAsync();
        }
    }
}
