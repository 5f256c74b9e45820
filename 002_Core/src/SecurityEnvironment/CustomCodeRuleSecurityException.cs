using System;

namespace Core.SecurityEnvironment
{
    /// <summary>
    /// Only the string constructor passes a message to the base Exception.
    /// </summary>
    public class CustomCodeRuleSecurityException : Exception
    {
        private Exception _ex;

        public CustomCodeRuleSecurityException(Exception exception)
        {
            // The wrapped exception is kept in a private field and not passed on as
            // InnerException, so Message stays the default text.
            this._ex = exception;
        }

        public CustomCodeRuleSecurityException(string message) : base(message)
        {

        }
    }
}
