/*
 * Runs a minimal web app whose logging is routed through Serilog to the console, printing each
 * event's Section property; the root endpoint logs once through the injected logger and once
 * through a logger tagged "Orders".
 */
#:sdk Microsoft.NET.Sdk.Web
#:project ../src
#:package Serilog.Sinks.Console@6.1.1
using PelleVel.Extensions.AspNetCore;
using Serilog;

var builder = WebApplication.CreateBuilder(args);
builder.OverrideLoggingWithSerilog(config => config.WriteTo.Console(outputTemplate: "[{Level:u3}] {Section} {Message:lj}{NewLine}"));
var app = builder.Build();
var ordersLogger = LoggingFactoryExtensions.CreateWithSerilog("Orders").CreateLogger("Example");

app.MapGet("/", (ILogger<Program> logger) =>
{
    logger.LogInformation("Hello requested");
    ordersLogger.LogInformation("Orders section saw the request");
    return "Hello";
});

app.Run();
