/*
 * Subclass of BaseException whose constructors just forward their arguments; handlers catching
 * BaseException or ApplicationException also receive it.
 */
namespace Dual.Framework.Common.Exceptions {
    using System;

    public class ValidationException : BaseException {
        public ValidationException() { }
        public ValidationException(string message) : base(message) { }
        public ValidationException(string message, Exception innerException) : base(message, innerException) { }
    }
}
