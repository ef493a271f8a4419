using System;
using System.Threading.Tasks;

namespace Core.Crashes
{
    /// <summary>
    /// Collects the app's crashes: each one is written (platform info, the app's description, contact, the
    /// exception) into the crash storage at once, since the process may die right after; stored crashes are sent
    /// later (at the next start) and deleted when the crash service took them.
    /// </summary>
    public class CrashCollector
    {
        private readonly PlatformStorage _storage;
        private readonly IPlatformInfoWriter _platformInfoWriter;
        private readonly ICrashSender _crashSender;

        private IExceptionWriter _exceptionWriter = new MonoExceptionWriter();
        private Func<Exception, string> _descriptionLoader = _ => string.Empty;
        private string _userName;
        private string _contact;

        private CrashCollector(PlatformStorage storage, IPlatformInfoWriter platformInfoWriter, ICrashSender crashSender)
        {
            _storage = storage;
            _platformInfoWriter = platformInfoWriter;
            _crashSender = crashSender;
        }

        public static CrashCollector Current { get; private set; }

        /// <summary>An exception in the collector itself (writing or sending a crash failed).</summary>
        public event Action<Exception> InternalExceptionOccured;

        public string UserId { get; set; }

        public static CrashCollector Init(PlatformStorage storage, IPlatformInfoWriter platformInfoWriter, ICrashSender crashSender)
        {
            Current = new CrashCollector(storage, platformInfoWriter, crashSender);
            return Current;
        }

        public void SetExceptionWriter(IExceptionWriter exceptionWriter)
        {
            _exceptionWriter = exceptionWriter;
        }

        public void SetDescriptionLoader(Func<Exception, string> descriptionLoader)
        {
            _descriptionLoader = descriptionLoader;
        }

        public void SetContactInfo(string userName, string contact)
        {
            _userName = userName;
            _contact = contact;
        }

        public CrashReport Collect(Exception exception)
        {
            try
            {
                var report = new CrashReport
                {
                    Id = Guid.NewGuid().ToString(),
                    OccuredDate = DateTime.UtcNow,
                    UserId = UserId,
                    PlatformInfo = _platformInfoWriter?.Write(),
                    Description = _descriptionLoader(exception),
                    UserName = _userName,
                    Contact = _contact,
                    ExceptionType = exception.GetType().FullName,
                    ExceptionMessage = exception.Message,
                    Exception = _exceptionWriter.Write(exception)
                };

                _storage.Save(report);
                return report;
            }
            catch (Exception e)
            {
                InternalExceptionOccured?.Invoke(e);
                return null;
            }
        }

        /// <summary>Sends the stored crashes one by one; a sent crash is deleted, one that failed stays for the next time.</summary>
        public async Task SendAsync()
        {
            foreach (var report in _storage.ReadAll())
            {
                try
                {
                    if (await _crashSender.SendAsync(report).ConfigureAwait(false))
                        _storage.Delete(report);
                }
                catch (Exception e)
                {
                    InternalExceptionOccured?.Invoke(e);
                }
            }
        }

        public void DeleteAll()
        {
            _storage.DeleteAll();
        }
    }
}
