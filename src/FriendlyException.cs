/*
 * A plain Exception subclass with no added members, so callers can catch it apart from other
 * exceptions. The protected constructor lets serialization rebuild it.
 */
using System;

namespace BLL
{
    [Serializable]
    public class FriendlyException : Exception
    {
        public FriendlyException() { }

        public FriendlyException(string message) : base(message) { }

        public FriendlyException(string message, Exception inner) : base(message, inner) { }

        protected FriendlyException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }

    }
}
