/*
 * Sets up game 101's anticipators. It loads and initializes a Slot101-specific anticipator
 * container scene, builds activators from the resource data and keeps the foreground and
 * background activators in inherited fields.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.ReferenceAnticipators;

namespace TelmeRia.Slot.Slot.Slot101
{
    class Slot101AnticipationActivatorComponent : ReferenceAnticipatorsActivatorComponent
    {
        public override void ProcessEnvironment()
        {
            _anticipatorsScene = _resourceFactory.Load<Slot101AnticipatorsContainerNode>(_resourceConvention.AnticipatorsPath);
            _anticipatorsScene.Initialize();
            var dto = GetAnticipatorDto(_resourceConvention);
            var activators = CreateAnticipatorActivator(dto);
            _anticipatorsActivator = dto.AnticipatorsActivator;
            _anticipatorsBgActivator = dto.AnticipatorsBgActivator;
            // Only index 0 of the machine environment's activator list is replaced, and the
            // remaining entries are left as they were.
            MachineEnvironment.AnticipatorActivator[0] = activators[0];
        }
    }
}
