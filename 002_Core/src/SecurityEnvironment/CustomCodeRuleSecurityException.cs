using System;

namespace Core.SecurityEnvironment
{
    /// <summary>
    /// Both constructors pass a message to the base Exception.
    /// </summary>
    public class CustomCodeRuleSecurityException : Exception
    {
        private Exception _ex;

        public CustomCodeRuleSecurityException(Exception exception)
            : base(exception == null ? null : exception.Message, exception)
        {
            // The wrapped exception is kept in a private field and also passed on as
            // InnerException, with its message as Message.
            this._ex = exception;
        }

        public CustomCodeRuleSecurityException(string message) : base(message)
        {

        }
    }
}
