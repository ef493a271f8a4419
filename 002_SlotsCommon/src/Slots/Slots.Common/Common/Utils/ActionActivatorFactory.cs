/*
 * Creates ActionActivator objects that all share the one injected frame pulse and are built with a
 * null action.
 */
using Monosyne;
using Monosyne.Actions;

namespace Slots.Common.Utils {
	public class ActionActivatorFactory : IActionActivatorFactory {
		private readonly IFramePulse _framePulse;

		public ActionActivatorFactory(IFramePulse framePulse) {
			_framePulse = framePulse;
		}

		public ActionActivator Create() {
			return new ActionActivator(_framePulse, null);
		}
	}
}
