/*
 * Builds a Serilog logger whose only sink is a StubILogEventSink with its EmitLogEvent delegate
 * adding to a list, then checks that exactly one Information event arrives.
 */
using System.Collections.Generic;
using Serilog;
using Serilog.Core.Fakes;
using Serilog.Events;
using Xunit;

namespace Serilog.Fakes.Tests
{
    public class StubILogEventSinkTests
    {
        [Fact]
        public void LoggerWritesEventToStubSink()
        {
            var received = new List<LogEvent>();
            var sink = new StubILogEventSink { EmitLogEvent = received.Add };
            using (var logger = new LoggerConfiguration().WriteTo.Sink(sink).CreateLogger())
            {
                logger.Information("Planned {Count} tasks", 3);
            }

            LogEvent logEvent = Assert.Single(received);
            Assert.Equal(LogEventLevel.Information, logEvent.Level);
            // RenderMessage fills the {Count} hole with 3.
            Assert.Equal("Planned 3 tasks", logEvent.RenderMessage());
        }
    }
}
