// Stand-in for the maker's ClientLibraries.Common.Logger: the logger interface that its libraries (the HTTP
// service's decorators) log through, and a logger that writes to the game's XLog under a name.
namespace ClientLibraries.Common.Logger
{
    public enum LogLevel { Trace, Debug, Info, Warn, Error }

    public interface ILogger
    {
        void Log(LogLevel level, string message);
    }

    public class XLogLogger : ILogger
    {
        private readonly XLog.Logger _logger;

        public XLogLogger(string name)
        {
            _logger = XLog.LogManager.Default.GetLogger(name);
        }

        public void Log(LogLevel level, string message)
        {
            switch (level)
            {
                case LogLevel.Trace:
                    _logger.Trace(message);
                    break;
                case LogLevel.Debug:
                    _logger.Debug(message);
                    break;
                case LogLevel.Info:
                    _logger.Info(message);
                    break;
                case LogLevel.Warn:
                    _logger.Warn(message);
                    break;
                default:
                    _logger.Error(message);
                    break;
            }
        }
    }
}
