/*
 * Attaches a section name to every event written through a Serilog logger, as the property Section.
 */
using Serilog;

namespace PelleVel.Extensions.AspNetCore;

public static class SectionPropertyExtensions
{
    public static ILogger ForSectionProperty(this ILogger logger, string sectionName)
    {
        return logger.ForContext("Section", sectionName);
    }
}
