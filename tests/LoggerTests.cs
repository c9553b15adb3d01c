/*
 * Checks what Logger hands to log4net. Each test writes one entry through a Logger into an
 * in-memory appender, then asserts the single captured event's level, rendered message, user
 * property or exception. xUnit builds a new class instance for every test, so the constructor
 * rewires log4net before each one.
 */
using System;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Core;
using Xunit;

namespace LoggerL.Tests
{
    public class LoggerTests
    {
        private readonly Logger logger = new Logger();
        private readonly MemoryAppender memory = new MemoryAppender();

        /// <summary>
        /// Resetting the repository for Logger's assembly drops appenders left by earlier instances
        /// before this instance's memory appender is attached as the output.
        /// </summary>
        public LoggerTests()
        {
            var repository = LogManager.GetRepository(typeof(Logger).Assembly);
            repository.ResetConfiguration();
            BasicConfigurator.Configure(repository, memory);
        }

        /// <summary>
        /// The parameters exist only to show how the caller's signature renders, with CLR type
        /// names and parameter names, such as Int32 orderId.
        /// </summary>
        [Theory]
        [InlineData(7, "Main St")]
        public void InfoThroughILoggerNamesTheCaller(int orderId, string address)
        {
            ILogger log = logger;
            log.Info("started");
            LoggingEvent e = Assert.Single(memory.GetEvents());
            Assert.Equal(Level.Info, e.Level);
            Assert.Equal("LoggerL.Tests.LoggerTests.InfoThroughILoggerNamesTheCaller(Int32 orderId, String address) started", e.RenderedMessage);
        }

        [Fact]
        public void InfoWithUserTagsTheLine()
        {
            logger.Info("started", "bob");
            LoggingEvent e = Assert.Single(memory.GetEvents());
            Assert.Equal("LoggerL.Tests.LoggerTests.InfoWithUserTagsTheLine() started", e.RenderedMessage);
            // The user goes into the event's properties under "user", not into the message text.
            Assert.Equal("bob", e.Properties["user"]);
        }

        [Fact]
        public void WarningPutsTheMessageAfterTheCaller()
        {
            ILogger log = logger;
            log.Warning("careful");
            LoggingEvent e = Assert.Single(memory.GetEvents());
            Assert.Equal(Level.Warn, e.Level);
            Assert.Equal("LoggerL.Tests.LoggerTests.WarningPutsTheMessageAfterTheCaller() careful", e.RenderedMessage);
        }

        [Fact]
        public void ErrorThroughILoggerCarriesTheException()
        {
            var ex = new InvalidOperationException("failed");
            ILogger log = logger;
            log.Error(ex);
            LoggingEvent e = Assert.Single(memory.GetEvents());
            Assert.Equal(Level.Error, e.Level);
            // With only an exception, the message is the bare caller name with no trailing space.
            Assert.Equal("LoggerL.Tests.LoggerTests.ErrorThroughILoggerCarriesTheException()", e.RenderedMessage);
            Assert.Same(ex, e.ExceptionObject);
        }

        [Fact]
        public void ErrorWithUserTagsTheLine()
        {
            logger.Error(new InvalidOperationException("failed"), "bob");
            LoggingEvent e = Assert.Single(memory.GetEvents());
            Assert.Equal("LoggerL.Tests.LoggerTests.ErrorWithUserTagsTheLine()", e.RenderedMessage);
            Assert.Equal("bob", e.Properties["user"]);
        }
    }
}
