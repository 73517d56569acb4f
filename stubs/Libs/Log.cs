// Stand-in for the maker's service library (IVG.Libs): the static event and error log. Entries go
// to the ILogger that the host hands to Log.Logger at start (none is written before that).

using IVG.Data.Libs.DbEnums;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace IVG.Libs;

public static class Log
{
    /// <summary>The logger every entry is written to; the host sets it at start.</summary>
    public static ILogger Logger { get; set; } = NullLogger.Instance;

    /// <summary>Logs an error with its exception.</summary>
    public static void Error(Exception exception)
    {
        Logger.LogError(exception, "{Message}", exception.Message);
    }

    /// <summary>
    /// Logs an error with a message; when <paramref name="withException"/> is false only the
    /// message and the exception's own message are written, without the stack trace.
    /// </summary>
    public static void Error(Exception exception, bool withException, string message)
    {
        if (withException)
        {
            Logger.LogError(exception, "{Message}", message);
        }
        else
        {
            Logger.LogError("{Message}: {ExceptionMessage}", message, exception.Message);
        }
    }

    /// <summary>Logs an error that is expected and handled by the caller (a warning).</summary>
    public static void SimpleError(Exception exception, LogId logId, UserId userId)
    {
        Logger.LogWarning("[{LogId}/{UserId}] {ExceptionType}: {Message}", logId, userId, exception.GetType().Name, exception.Message);
    }

    /// <summary>Writes an event-log entry.</summary>
    public static Task EventAsync(LogId logId, UserId userId, Event eventK, string message)
    {
        if (logId != LogId.NoLogging || eventK != Event.NONE)
        {
            Logger.LogInformation("[{LogId}/{UserId}] {Event}: {Message}", logId, userId, eventK, message);
        }
        else
        {
            Logger.LogDebug("[{LogId}/{UserId}] {Message}", logId, userId, message);
        }
        return Task.CompletedTask;
    }
}
