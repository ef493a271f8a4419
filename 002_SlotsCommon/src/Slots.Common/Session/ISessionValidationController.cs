/*
 * Exposes whether the session is valid and its error code, with events for when the session
 * becomes invalid or valid.
 */
namespace Slots.Common.Session
{
    using System;

    public interface ISessionValidationController
    {
        event Action SessionInvalidated;
        event Action SessionValidated;
        bool IsSessionValid { get; }
        long SessionErrorCode { get; }
    }
}
