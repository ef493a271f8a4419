/*
 * Builds a text report of the scene's components when a touch has run too long, writes it to the
 * log, and sends it to the event stream as an input-timeout event. Each component that is an
 * AbstractNode gets a line with its type and id. Nodes that are not UiControl or WidgetNode also
 * list the active WidgetNode objects found by FindByType, followed by a separator line.
 */
using System.Linq;
using System.Text;
using ZALVETIA.Common.Analytics.ANRs;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Analytics.EventStreaming.Events;
using Slots.Common.Scene.Components;
using Slots.Common.Screen;
using XLog;

namespace ZALVETIA.Android.Common.ANRs.Utils
{
    public class TouchDebuggerLogger : ITouchDebuggerLogger
    {
        private readonly Logger _logger = LogManager.Default.GetLogger("TouchDebuggerLogger");
        private readonly IComponentManager _componentManager;
        private readonly IEventStream _eventStream;

        public TouchDebuggerLogger(IComponentManager componentManager, IEventStream eventStream)
        {
            _componentManager = componentManager;
            _eventStream = eventStream;
        }

        public void LogWidgets(string identifier)
        {
            var builder = new StringBuilder();
            builder.AppendLine($"Potential ANR with event {identifier}, triggered by one of these nodes: ");
            // Walks the component manager by index; components that are not AbstractNode are
            // skipped without a line.
            for (var i = 0; i < _componentManager.Count; i++)
            {
                var current = _componentManager[i];
                if (current is not AbstractNode node)
                {
                    continue;
                }

                var myType = node.GetType().FullName;
                var myId = node.Id;
                builder.AppendLine($"\t {myType}, id {myId}");
                // UiControl and WidgetNode nodes get only their own line, with no widget list or
                // separator.
                if (node is UiControl || node is WidgetNode)
                {
                    continue;
                }

                var widgets = node.FindByType<WidgetNode>().Where(x => x.Active);

                foreach (var widget in widgets)
                {
                    builder.AppendLine($"\t\t {widget.GetType().FullName}, id {widget.Id}");
                }

                builder.AppendLine("\t -------------------------");
            }

            var log = builder.ToString();
            _logger.Info(log);
            // With no event stream, the report is only logged.
            _eventStream?.Write(EsEvents.InputTimeout(log, null, null, null));
        }
    }
}
