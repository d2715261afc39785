/*
 * Common exception base derived from ApplicationException, from which ValidationException derives;
 * its constructors only forward message and inner exception.
 */
namespace Dual.Framework.Common.Exceptions {
    using System;

    public class BaseException : ApplicationException {
        public BaseException() {}
        public BaseException(string message) : base(message) {}
        public BaseException(string message, Exception innerException) : base(message, innerException) {}
    }
}
