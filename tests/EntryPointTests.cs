/*
 * Tests of the plug-in's EntryPoint and its IikoSink, with the test class itself acting as
 * iikoFront: it installs itself in PluginContext as the log and the operation service, and records
 * each log call as "Level message" in _lines. The start and stop tests assert which lines the
 * plug-in writes and in what order. The sink test writes one Serilog event and checks which host
 * log method received it.
 */
using System;
using System.Collections.Generic;
using Plugin.Extensions;
using Resto.Front.Api;
using Serilog;
using Serilog.Events;
using Xunit;

// PluginContext and Serilog's Log are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Plugin.Tests
{
    /// <summary>
    /// Does the host's part: a log that records lines with their level, a terminal and a restaurant.
    /// </summary>
    public class EntryPointTests : ILog, IOperationService, ITerminal, IRestaurant
    {
        private readonly List<string> _lines = new List<string>();
        private bool _terminalFails;

        /// <summary>
        /// xUnit builds a new instance for every test, so each test starts with an empty _lines and
        /// installs itself before any EntryPoint is created.
        /// </summary>
        public EntryPointTests()
        {
            PluginContext.Log = this;
            PluginContext.Operations = this;
        }

        [Fact]
        public void StartWarnsWithProjectVersionAndEnvironment()
        {
            using (new EntryPoint())
            {
                Assert.Contains("Warn Start project:\"iiko-sailplay\", version:\"10.10.13.1\", env:\"dev\"", _lines);
            }
        }

        [Fact]
        public void StartErrorGoesToHostLogAsError()
        {
            _terminalFails = true;
            // The constructor is expected to catch the failure from GetHostTerminal and leave
            // exactly one error line, with no Warn start line.
            new EntryPoint();
            Assert.Equal(new[] { "Error no terminal: no terminal" }, _lines);
        }

        [Fact]
        public void StopStopsSailPlayThenSubscriptionsAndEndsWithPluginStopped()
        {
            new EntryPoint().Dispose();
            // Only the last three lines are compared, because starting the plug-in writes lines
            // before them.
            Assert.Equal(new[] { "Info SailPlay stopped.", "Info SailPlay subscription disposed.", "Info Plugin stopped." },
                _lines.GetRange(_lines.Count - 3, 3));
        }

        /// <summary>
        /// A Debug event is expected to arrive as Warn, and an exception is expected to select the
        /// two-argument Error.
        /// </summary>
        [Theory]
        [InlineData(LogEventLevel.Error, true, "Error m: x")]
        [InlineData(LogEventLevel.Error, false, "Error m")]
        [InlineData(LogEventLevel.Information, false, "Info m")]
        [InlineData(LogEventLevel.Debug, false, "Warn m")]
        public void IikoSinkWritesByLevel(LogEventLevel level, bool withException, string expected)
        {
            // The Verbose minimum lets a Debug event reach the sink, and disposing the logger
            // before the assertion flushes it.
            using (var logger = new LoggerConfiguration().MinimumLevel.Verbose().WriteTo.IikoSink().CreateLogger())
            {
                logger.Write(level, withException ? new Exception("x") : null, "m");
            }
            Assert.Equal(new[] { expected }, _lines);
        }

        void ILog.Info(string message) => _lines.Add("Info " + message);
        void ILog.Warn(string message) => _lines.Add("Warn " + message);
        void ILog.Error(string message) => _lines.Add("Error " + message);
        void ILog.Error(string message, Exception exception) => _lines.Add($"Error {message}: {exception.Message}");

        /// <summary>
        /// _terminalFails lets a test drive the plug-in's start-failure path.
        /// </summary>
        public ITerminal GetHostTerminal() => _terminalFails ? throw new InvalidOperationException("no terminal") : this;
        public IRestaurant GetHostRestaurant() => this;
        public Guid Id { get; } = Guid.NewGuid();
        string ITerminal.Name => "Касса 1";
        string IRestaurant.Name => "Кафе";
        public string DepartmentCode => "D-7";
    }
}
