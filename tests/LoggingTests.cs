/*
 * One test per job; one class, since Log.Logger is global.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using PelleVel.Extensions.AspNetCore;
using Serilog.Core;
using Serilog.Events;
using Xunit;

/// <summary>
/// Serves as its own Serilog sink, so each test checks the events the app emitted through the
/// events list; xUnit creates a new instance per test, so the list starts empty.
/// </summary>
public class LoggingTests : ILogEventSink
{
    private readonly List<LogEvent> events = new();

    void ILogEventSink.Emit(LogEvent logEvent) => events.Add(logEvent);

    private WebApplication BuildApp() =>
        WebApplication.CreateBuilder().OverrideLoggingWithSerilog(config => config.WriteTo.Sink(this)).Build();

    [Fact]
    public void WebAppLogsOnlyThroughSerilogFromInformation()
    {
        var services = BuildApp().Services;
        // Exactly one logger provider must be registered, so each event reaches the sink once.
        Assert.Single(services.GetServices<ILoggerProvider>());
        // This Debug event must be filtered out, leaving only the Information event below in the
        // sink.
        services.GetRequiredService<Serilog.ILogger>().Debug("hidden");
        services.GetRequiredService<ILogger<LoggingTests>>().LogInformation("shown");
        Assert.Equal("shown", Assert.Single(events).MessageTemplate.Text);
    }

    [Fact]
    public void FactoryWritesThroughGlobalLogger()
    {
        // Building the app sets up Serilog before the factory is used, and the factory's event
        // still reaches this sink.
        BuildApp();
        LoggingFactoryExtensions.CreateWithSerilog().CreateLogger("Test").LogInformation("plain");
        Assert.False(Assert.Single(events).Properties.ContainsKey("Section"));
    }

    [Fact]
    public void SectionFactoryTagsEachEvent()
    {
        BuildApp();
        LoggingFactoryExtensions.CreateWithSerilog("Orders").CreateLogger("Test").LogInformation("tagged");
        Assert.Equal(new ScalarValue("Orders"), Assert.Single(events).Properties["Section"]);
    }
}
