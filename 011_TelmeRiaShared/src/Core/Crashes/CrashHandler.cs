using System;
using System.Threading.Tasks;

namespace Core.Crashes
{
    /// <summary>
    /// Catches the exceptions nothing handled: an unhandled exception is collected and the app dies; an
    /// unobserved task exception is collected too when asked to, and the app goes on.
    /// </summary>
    public class CrashHandler
    {
        private readonly Action<Exception> _collect;
        private readonly Action _die;
        private readonly bool _collectUnobservedTaskExceptions;
        private bool _isInitialized;

        public CrashHandler(Action<Exception> collect, Action die, bool collectUnobservedTaskExceptions)
        {
            _collect = collect;
            _die = die;
            _collectUnobservedTaskExceptions = collectUnobservedTaskExceptions;
        }

        public void Init()
        {
            if (_isInitialized)
                return;

            _isInitialized = true;

            AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;

            if (_collectUnobservedTaskExceptions)
                TaskScheduler.UnobservedTaskException += OnUnobservedTaskException;
        }

        private void OnUnhandledException(object sender, UnhandledExceptionEventArgs args)
        {
            if (args.ExceptionObject is Exception exception)
                _collect(exception);

            if (args.IsTerminating)
                _die();
        }

        private void OnUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs args)
        {
            _collect(args.Exception);
        }
    }
}
