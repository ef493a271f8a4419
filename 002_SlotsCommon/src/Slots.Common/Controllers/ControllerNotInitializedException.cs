using System;

namespace Slots.Common.Controllers
{
    /// <summary>
    /// Ошибка обращения к методам контроллера, который не был инициализирован
    /// </summary>
    public class ControllerNotInitializedException : Exception
    {
        public ControllerNotInitializedException(string message) : base(message)
        {
        }
    }
}
