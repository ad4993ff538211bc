/*
 * Writes app log messages through Serilog's global logger and attaches the name/value properties
 * registered on a shared enricher. Callers add properties to the enricher, which keeps the latest
 * value for each name. Each Log call passes the enricher to ForContext, so each event carries
 * every property added so far.
 */
using System.Collections.Concurrent;
using Serilog.Core;
using Serilog.Events;

namespace SNAP.Portal.Infrastructure.Logging;

public interface IAppLogger
{
    void Log(string message, Exception? exception, LogEventLevel level);
}

/// <summary>
/// Enriches the app logger's events with the properties added here.
/// </summary>
public interface IEventEnrichersScopeLogger : ILogEventEnricher
{
    void AddEventEnricher(string name, object value);
}

public class EventEnrichersScopeLogger : IEventEnrichersScopeLogger
{
    /// <summary>
    /// Concurrent, so properties can be added while Enrich enumerates them. Adding a name again
    /// replaces its value.
    /// </summary>
    private readonly ConcurrentDictionary<string, object> _properties = new();

    public void AddEventEnricher(string name, object value) => _properties[name] = value;

    public void Enrich(LogEvent logEvent, ILogEventPropertyFactory propertyFactory)
    {
        foreach (var (name, value) in _properties)
        {
            // Replaces any property of the same name already on the event.
            logEvent.AddOrUpdateProperty(propertyFactory.CreateProperty(name, value));
        }
    }
}

/// <summary>
/// Writes through Serilog's global logger, with the enrichers of the app's scope logger.
/// </summary>
public class AppLogger : IAppLogger
{
    private readonly IEventEnrichersScopeLogger _eventEnrichersScopeLogger;

    public AppLogger(IEventEnrichersScopeLogger eventEnrichersScopeLogger)
    {
        _eventEnrichersScopeLogger = eventEnrichersScopeLogger;
    }

    public void Log(string message, Exception? exception, LogEventLevel level)
    {
        Serilog.Log.Logger.ForContext(_eventEnrichersScopeLogger).Write(level, exception, message);
    }
}
