/*
 * Builds one Serilog logger governed by a shared level switch, lets callers extend its
 * configuration, makes it the global logger and routes the web application's logging through it.
 */
using System;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Serilog;
using Serilog.Core;

namespace PelleVel.Extensions.AspNetCore;

public static class LoggingOverrideExtensions
{
    /// <summary>
    /// Static, so every logger built here shares one minimum level, which starts at Information.
    /// </summary>
    private static readonly LoggingLevelSwitch LoggingLevelSwitch = new(Serilog.Events.LogEventLevel.Information);
    
    public static WebApplicationBuilder OverrideLoggingWithSerilog(this WebApplicationBuilder builder, Action<LoggerConfiguration>? configure = null)
    {
        var config = new LoggerConfiguration()
            .MinimumLevel.ControlledBy(LoggingLevelSwitch);
            
        configure?.Invoke(config);
            
        Log.Logger = config.CreateLogger();
            
        // Removes the default providers so log entries go only through Serilog.
        builder.Logging.ClearProviders();
        builder.Services.AddLogging(loggingBuilder => loggingBuilder.AddSerilog(Log.Logger));
        builder.Services.AddSingleton(Log.Logger);
            
        return builder;
    }
}
