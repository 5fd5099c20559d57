/*
 * Tests MonitoringClient against an in-process WCF host, RecordingService, that queues every call
 * it receives. Some tests also read the event log store that Mono keeps under the directory named
 * in MONO_EVENTLOG_TYPE. The client settings, StorageManager, that variable and the fixed port are
 * all shared state. The constructor resets them for each test, and Dispose frees the port. Tests
 * change settings first and only then build a new StorageManager.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceModel;
using Framework.Monitoring.Client.V2;
using Framework.Monitoring.V2.Contract;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Framework.Monitoring.Client.Tests
{
    public class MonitoringClientTests : IDisposable
    {
        private const string LogName = "MonitoringTests";
        private readonly RecordingService service = new RecordingService();
        private ServiceHost host;

        public MonitoringClientTests()
        {
            // A fresh directory per test keeps earlier entries out of Assert.Single.
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE",
                "local:" + Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));
            MonitoringClientSettings.SkipQueues = false;
            MonitoringClientSettings.OverrideServiceName = "";
            MonitoringClientSettings.LogName = LogName;
            MonitoringClientSettings.LogSourceName = LogName;
            MonitoringClient.StorageManager = new StorageManager();
        }

        public void Dispose()
        {
            // Host is null when the test never started the service; Abort frees the port without
            // waiting.
            if (host != null) host.Abort();
        }

        [Fact]
        public void MonitorException_SendsExceptionOccurredWithTheExceptionsArtifacts()
        {
            StartService();
            Exception caught;
            try { throw new InvalidOperationException("boom"); }
            catch (Exception ex) { caught = ex; }

            MonitoringClient.MonitorException("OrderService", caught);

            var received = service.Next();
            Assert.Equal("OrderService", received.ServiceName);
            // 32764 is GlobalEventType.ExceptionOccurred.
            Assert.Equal(32764, received.EventTypeId);
            Assert.Equal("ExceptionOccurred", received.EventType);
            // Expected order is type (32763), message (32762), then stack trace (32764), with the
            // type's full name as its value.
            Assert.Equal(new[] { "32763 ExceptionType System.InvalidOperationException", "32762 ExceptionMessage boom",
                "32764 StackTrace " + caught.StackTrace }, Describe(received.Artifacts));
        }

        [Fact]
        public void EachLevelIsSentOnlyWhenItsSwitchIsOn()
        {
            StartService();

            // With appSettings switches, a missing key leaves a level off. The test relies on
            // debug being off and information being on in the test host's config.
            MonitoringClient.MonitorDebug(Event("OrderService"));
            MonitoringClient.MonitorInformation(Event("OrderService"));

            var received = service.Next();
            Assert.Equal(7, received.EventTypeId);
            Assert.Equal(new[] { "1 OrderId 42", "2 Customer Ann" }, Describe(received.Artifacts));
            // Waits half a second so a late debug event would still be seen.
            Assert.True(service.Nothing());
        }

        [Fact]
        public void SkipQueues_WritesTheEventToTheConfiguredLog()
        {
            StartService();
            MonitoringClientSettings.SkipQueues = true;
            MonitoringClient.StorageManager = new StorageManager();

            MonitoringClient.MonitorWarning(Event("OrderService"));

            var entry = Assert.Single(Entries(LogName));
            Assert.Equal(EventLogEntryType.Warning, entry.EntryType);
            Assert.Equal(OriginalMessage, entry.Message);
            Assert.True(service.Nothing());
        }

        [Fact]
        public void UnreachableService_WritesOneErrorEntryAMinuteAndLaterCallsStillReachIt()
        {
            // No host is listening, so both calls fail. Only one error entry is expected, as the
            // test name says: one a minute.
            MonitoringClient.MonitorInformation(Event("OrderService"));
            MonitoringClient.MonitorInformation(Event("OrderService"));

            var entry = Assert.Single(Entries(LogName));
            Assert.Equal(EventLogEntryType.Error, entry.EntryType);
            // The entry holds error text first, then a separator and the event's message.
            Assert.False(entry.Message.StartsWith("Service:"));
            Assert.EndsWith("\r\n\r\n-------ORIGINAL MESSAGE-----------\r\n" + OriginalMessage, entry.Message);

            StartService();
            // Reaching the service now shows the earlier failures left no broken state behind;
            // MonitoringServiceClient.Default builds a new client each time.
            MonitoringClient.MonitorInformation(Event("OrderService"));
            Assert.Equal("OrderService", service.Next().ServiceName);
        }

        [Fact]
        public void UnreachableServiceAndNoWritableLog_IsNotThrownToTheCaller()
        {
            // A file, not a directory, as the log store, so writing the entry fails too; the test
            // passes if nothing is thrown.
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + Path.GetTempFileName());

            MonitoringClient.MonitorInformation(Event("OrderService"));
        }

        [Fact]
        public void UnwritableLog_FallsBackToTheApplicationLog()
        {
            MonitoringClientSettings.SkipQueues = true;
            // With no source name the configured log can't be written, so the entry is expected in
            // the Application log.
            MonitoringClientSettings.LogSourceName = "";
            MonitoringClient.StorageManager = new StorageManager();

            MonitoringClient.MonitorWarning(Event("OrderService"));

            var entry = Assert.Single(Entries("Application"));
            Assert.Equal(EventLogEntryType.Error, entry.EntryType);
            Assert.StartsWith("---------------------" + LogName + " log does not exist, writing to the Application log instead.", entry.Message);
            Assert.EndsWith("-------ORIGINAL MESSAGE-----------\r\n" + OriginalMessage, entry.Message);
        }

        [Fact]
        public void OverrideServiceName_ReplacesTheCallersName()
        {
            StartService();
            MonitoringClientSettings.OverrideServiceName = "Gateway";
            MonitoringClient.StorageManager = new StorageManager();

            MonitoringClient.MonitorInformation(Event("OrderService"));

            Assert.Equal("Gateway", service.Next().ServiceName);
        }

        [Fact]
        public void IsNullOrWhiteSpace_CountsNullEmptyAndWhiteSpaceAsBlank()
        {
            Assert.True(((string)null).IsNullOrWhiteSpace());
            Assert.True("".IsNullOrWhiteSpace());
            Assert.True(" \t ".IsNullOrWhiteSpace());
            Assert.False(" a ".IsNullOrWhiteSpace());
        }

        /// <summary>
        /// The message built from Event(): the service, "id-name" of the event, then one "id-type:
        /// value" line per artifact.
        /// </summary>
        private const string OriginalMessage =
            "Service: OrderService\r\nEventTypeId: 7-OrderPlaced\r\nArtifacts:\r\n1-OrderId: 42\r\n2-Customer: Ann\r\n";

        private static ClientEvent Event(string serviceName)
        {
            return new ClientEvent(serviceName, "OrderPlaced", 7,
                new ClientArtifact(1, "42", "OrderId"), new ClientArtifact(2, "Ann", "Customer"));
        }

        private static string[] Describe(Artifact[] artifacts)
        {
            // One "id type value" string per artifact, so whole ordered arrays can be compared.
            return artifacts.Select(a => a.ArtifactTypeId + " " + a.ArtifactType + " " + a.Value).ToArray();
        }

        private static EventLogEntry[] Entries(string logName)
        {
            using (var log = new EventLog(logName))
            {
                return log.Entries.Cast<EventLogEntry>().ToArray();
            }
        }

        private void StartService()
        {
            host = new ServiceHost(service);
            // Fixed address: only one host can hold it at a time, which is why Dispose aborts it.
            host.AddServiceEndpoint(typeof(IMonitoringService), new BasicHttpBinding(), "http://127.0.0.1:18731/Monitoring");
            host.Open();
        }

        /// <summary>
        /// One received call's arguments; the timestamp is not kept.
        /// </summary>
        public class Received
        {
            public string ServiceName;
            public short EventTypeId;
            public Artifact[] Artifacts;
            public string EventType;
        }

        /// <summary>
        /// Single is needed because the host is given an existing instance.
        /// </summary>
        [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
        public class RecordingService : IMonitoringService
        {
            /// <summary>
            /// WCF calls arrive on other threads; the blocking queue lets the test wait for them.
            /// </summary>
            private readonly BlockingCollection<Received> events = new BlockingCollection<Received>();

            public void Monitor(string originatingServiceTypeName, DateTime timestamp, short eventTypeId, Artifact[] artifacts, string eventType)
            {
                events.Add(new Received { ServiceName = originatingServiceTypeName, EventTypeId = eventTypeId, Artifacts = artifacts, EventType = eventType });
            }

            public Received Next()
            {
                Received received;
                // Fails the test if no call arrives within ten seconds.
                Assert.True(events.TryTake(out received, TimeSpan.FromSeconds(10)), "the service received nothing");
                return received;
            }

            public bool Nothing()
            {
                Received received;
                // True if nothing arrives within 500 ms; an event that does arrive is taken off
                // the queue.
                return !events.TryTake(out received, TimeSpan.FromMilliseconds(500));
            }
        }
    }
}
