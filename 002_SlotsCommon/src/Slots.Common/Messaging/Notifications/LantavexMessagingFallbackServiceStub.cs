/*
 * Implements the fallback service contract with empty Start, Resume and Dispose bodies, so calling
 * any of them has no effect.
 */
using Slots.Common.Utils;

namespace Slots.Common.Messaging.Fallback
{
    public class LantavexMessagingFallbackServiceStub : ILantavexMessagingFallbackService
    {        
        public void Start()
        {
        }

        public void Resume()
        {
        }
        
        public void Dispose()
        {
        }
    }
}
