using Microsoft.Extensions.Logging;
using System.Runtime.CompilerServices;

namespace jaldeRia.Shared.Utilities
{
    public static class LoggerExtensions
    {
        /// <summary>
        /// The entry line is logged now and the exit line when the result is disposed, so wrap the
        /// call in a using to get both.
        /// </summary>
        public static IDisposable LogEntryExit(this ILogger logger, object owner, LogLevel logLevel = LogLevel.Trace, [CallerMemberName] string method = "", params object?[] args)
        {
            return new EntryExitLog(logger, owner, logLevel, method, args);
        }

        /// <summary>
        /// For callers that pass no owner: the name of the calling file, which is named after the
        /// class it holds, stands in for the owner. A value given as args is logged with the entry
        /// line; without one the shorter entry message is used.
        /// </summary>
        public static IDisposable LogEntryExit(this ILogger logger, LogLevel logLevel = LogLevel.Trace, [CallerMemberName] string? method = "", object? args = null, [CallerFilePath] string callerFilePath = "")
        {
            var owner = Path.GetFileNameWithoutExtension(callerFilePath);
            return args != null
                ? new EntryExitLog(logger, owner, logLevel, method ?? "", args)
                : new EntryExitLog(logger, owner, logLevel, method ?? "", null);
        }

        /// <summary>
        /// Owner and method name without a level: logs at Trace, like the default above.
        /// </summary>
        public static IDisposable LogEntryExit(this ILogger logger, object owner, string method, params object?[] args)
        {
            return new EntryExitLog(logger, owner, LogLevel.Trace, method, args);
        }

        /// <summary>
        /// The same as the first form, for callers that name the logged values "parameters".
        /// </summary>
        public static IDisposable LogEntryExit(this ILogger logger, object owner, LogLevel logLevel, string method, IEnumerable<object?> parameters)
        {
            return new EntryExitLog(logger, owner, logLevel, method, parameters?.ToArray());
        }

        private class EntryExitLog : IDisposable
        {
            private readonly ILogger _logger;
            private readonly LogLevel _logLevel;
            private readonly string callingClass;
            private readonly string callingMethod;

            public EntryExitLog(ILogger logger, object owner , LogLevel logLevel, string method, params object?[] args)
            {
                _logger = logger;
                _logLevel = logLevel;
                callingClass = owner!.ToString()!;
                callingMethod = method;
                // An omitted params argument arrives as an empty array, so only an explicit null
                // takes the shorter message.
                if(args != null)
                {
                    _logger.Log(_logLevel, "Entering {CallingClass}.{CallingMethod}, with args: {@Args}", callingClass, callingMethod, args);
                }
                else
                {
                    _logger.Log(_logLevel, "Entering {CallingClass}.{CallingMethod}", callingClass, callingMethod);
                }
                
            }

            public void Dispose()
            {
                // Logs at the same level as the entry message, so both lines are filtered
                // together.
                _logger.Log(_logLevel, "Leaving {callingClass}.{callingMethod}", callingClass, callingMethod);
            }
        }
    }
}
