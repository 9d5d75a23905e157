/*
 * Creates standalone logger factories that write through the global Serilog logger, optionally
 * passed through ForSectionProperty with a section name.
 */
using Microsoft.Extensions.Logging;
using Serilog;

namespace PelleVel.Extensions.AspNetCore;

public static class LoggingFactoryExtensions
{
    public static ILoggerFactory CreateWithSerilog()
    {
        // Log.Logger is read once, when the factory is created.
        return LoggerFactory.Create(builder => builder.AddSerilog(Log.Logger));
    } 
   
    public static ILoggerFactory CreateWithSerilog(string sectionName)
    {
        return LoggerFactory.Create(builder => builder.AddSerilog(Log.Logger.ForSectionProperty(sectionName)));
    } 
}
