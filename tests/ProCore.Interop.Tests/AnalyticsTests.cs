/*
 * Checks the static ProAnalyticsInstance hooks. SendEvent must call AnalyticsHandler with an event
 * name and its fields, and an exception thrown by that handler must go to ExceptionHandler. Both
 * handlers are static, so the constructor sets the exception handler for each test and Dispose
 * clears both, keeping one test's handlers out of the next.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using Pro.SerializationInterop.RVProtoData;
using ProPresenterCore.ProCore.Interop;
using Xunit;

namespace ProCore.Interop.Tests
{
    public class AnalyticsTests : IDisposable
    {
        private readonly List<Exception> _exceptions = new List<Exception>();

        public AnalyticsTests()
        {
            ProAnalyticsInstance.ExceptionHandler = _exceptions.Add;
        }

        public void Dispose()
        {
            ProAnalyticsInstance.AnalyticsHandler = null;
            ProAnalyticsInstance.ExceptionHandler = null;
        }

        [Fact]
        public void SendEventReachesTheHandlerWithTheEventNameAndItsFields()
        {
            string name = null;
            (string Key, string Value)[] fields = null;
            ProAnalyticsInstance.AnalyticsHandler = (eventName, properties) => (name, fields) = (eventName, properties);

            // The message parses from two bytes, and its single serializedSize field is expected
            // to read "2".
            ProAnalyticsInstance.SendEvent(Cue.Parser.ParseFrom(new byte[] { 0x08, 0x2A }));

            Assert.Equal("analyticEvent", name);
            Assert.Equal(new[] { ("serializedSize", "2") }, fields);
            Assert.Empty(_exceptions);
        }

        [Fact]
        public void AnExceptionInTheHandlerReachesTheExceptionHandler()
        {
            var failure = new InvalidOperationException();
            ProAnalyticsInstance.AnalyticsHandler = (eventName, properties) => throw failure;

            ProAnalyticsInstance.SendEvent(new Cue());

            Assert.Same(failure, Assert.Single(_exceptions));
        }
    }
}
