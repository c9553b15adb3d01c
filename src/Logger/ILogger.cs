/*
 * Contract for loggers writing info, warning and exception entries.
 */
using System;

namespace LoggerL
{
    public interface ILogger
    {
        void Info(string message);
        void Error(Exception ex);
        void Warning(string message);
    }
}
