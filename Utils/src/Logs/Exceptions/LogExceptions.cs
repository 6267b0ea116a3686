/*
 * Two exception types, LogException and BadLogParseException, that only pass their message on to
 * Exception.
 */
using System;

namespace Utils.Logs.Exceptions
{
    public class LogException : Exception
    {
        public LogException(string _Message)
            :base(_Message)
        {}
    }

    public class BadLogParseException : Exception
    {
        public BadLogParseException(string _Message)
            :base(_Message)
        {}
    }
}
