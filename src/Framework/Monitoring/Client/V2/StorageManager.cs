/*
 * Delivers client events either to the monitoring service or straight to the event log, with
 * SkipQueues choosing the path once per instance. Repository sends run outside any ambient
 * transaction and never throw to the caller. Their failures are written to the event log at most
 * once a minute, guarded by a timestamp and a lock that all threads share. WriteToEventLog falls
 * back to the Application log when the configured log or source fails.
 */
using Framework.Monitoring.V2.Contract;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Transactions;

namespace Framework.Monitoring.Client.V2
{
    internal class StorageManager
    {
        internal void SendToMonitorService(ClientEvent clientEvent, EventLogEntryType entryType)
        {
            // A null, empty or whitespace override counts as none, so with the empty default an
            // event from service A is still reported as A.
            string serviceName = OverrideServiceName.IsNullOrWhiteSpace() ? clientEvent.ServiceName : OverrideServiceName;
            // Materialized once so either path works on the same list; a null Artifacts makes
            // ToList throw here.
            var artifacts = clientEvent.Artifacts.ToList();
            if (!SkipQueues)
            {
                SendToRepository(serviceName, clientEvent.EventTypeId, artifacts, clientEvent.EventType);
            }
            else
            {
                // On this path the caller's entryType is used, and if the Application log fallback
                // also fails, the exception reaches the caller of the Monitor method.
                WriteToEventLog(clientEvent.EventTypeId, clientEvent.EventType, serviceName, artifacts, entryType);
            }
        }

        internal void SendToRepository(string originatingServiceTypeName, short eventTypeId,
            List<ClientArtifact> artifactsRelatedToTheEvent,
            string eventType)
        {
            try
            {
                // We won't include monitoring in any current transaction
                using (var ts = new TransactionScope(TransactionScopeOption.Suppress))
                {
                    // Each ClientArtifact maps field for field onto a contract Artifact, and the
                    // event is stamped with the UTC time it is sent.
                    MonitoringServiceClient.Default.Monitor(originatingServiceTypeName, DateTime.UtcNow, eventTypeId,
                        artifactsRelatedToTheEvent.Select(artifact => new Artifact
                        {
                            ArtifactTypeId = artifact.Id,
                            Value = artifact.Value,
                            ArtifactType = artifact.Type
                        }).ToArray(),
                        eventType);
                }
            }
            catch (Exception ex)
            {
                // Failures are never passed to the caller; at most one per minute is written to
                // the event log and the rest are discarded, as is a failure to write that entry.
                try
                {
                    CheckAndWriteToEventLog(eventTypeId, eventType,originatingServiceTypeName, artifactsRelatedToTheEvent, ex);
                }
                catch (Exception)
                {
                }
                return;
            }
        }

        internal void CheckAndWriteToEventLog(short eventTypeId, string eventType,string serviceName, IEnumerable<ClientArtifact> artifactsRelatedToTheEvent, Exception ex)
        {
            // Double-checked: the unlocked test skips the lock on the common throttled path, and
            // the repeated test under the lock lets only one of several racing threads write. If
            // the last entry was written at time T, failures before T plus one minute are dropped.
            if (DateTime.UtcNow > EventLogTimestamp + TimeSpan.FromMinutes(1))
            {
                lock (EventLogTimestampSynchronizationContext)
                {
                    if (DateTime.UtcNow > EventLogTimestamp + TimeSpan.FromMinutes(1))
                    {
                        WriteToEventLog(eventTypeId, eventType, serviceName, artifactsRelatedToTheEvent, EventLogEntryType.Error, ex);
                        // Set only after a successful write, so if the write throws, the next
                        // failure tries again instead of waiting a minute.
                        EventLogTimestamp = DateTime.UtcNow; 
                    }
                }
            }
        }

        // Per thread, as the one shared instance may write from several threads at once.
        [ThreadStatic]
        internal static string EventLogName;
        /// <summary>
        /// Writes one entry to the configured log and source. On any failure it rebuilds the
        /// message with the logging exception added and writes it as an Error to the Application
        /// log under source Application; an exception from that second write propagates.
        /// </summary>
        internal void WriteToEventLog(short eventTypeId, string eventType,string serviceName, IEnumerable<ClientArtifact> artifactsRelatedToTheEvent, EventLogEntryType entryType, Exception ex = null)
        {
            using (var eventLog = new EventLog())
            {
                // Set before any message is built, so a fallback message can name the configured
                // log.
                EventLogName = MonitoringClientSettings.LogName;
                eventLog.Log = MonitoringClientSettings.LogName;
                eventLog.Source = MonitoringClientSettings.LogSourceName;

                string fullMessage;
                try
                {
                    fullMessage = GetFullMessage(eventTypeId, eventType, serviceName, artifactsRelatedToTheEvent, ex);

                    eventLog.WriteEntry(fullMessage, entryType);
                }
                catch (Exception loggingException)
                {
                    fullMessage = GetFullMessage(eventTypeId, eventType, serviceName, artifactsRelatedToTheEvent, ex, loggingException);

                    // Set only after the fallback message is built, so that message still names
                    // the configured log; this thread's value then stays Application until its
                    // next write.
                    EventLogName = "Application";

                    eventLog.Log = "Application";
                    eventLog.Source = "Application";

                    eventLog.WriteEntry(fullMessage, EventLogEntryType.Error);
                }
            }
        }

        /// <summary>
        /// An exception header comes first when either exception is given, then the event body.
        /// Example with no exceptions: id 32764, type ExceptionOccurred, service Orders and one
        /// artifact (32762, ExceptionMessage, boom) give the lines Service: Orders, EventTypeId:
        /// 32764-ExceptionOccurred, Artifacts: and 32762-ExceptionMessage: boom.
        /// </summary>
        internal string GetFullMessage(short eventTypeId, string eventType, string serviceName, IEnumerable<ClientArtifact> artifactsRelatedToTheEvent, Exception ex = null, Exception loggingException = null)
        {
            string exceptionText = string.Empty;

            if (loggingException != null && ex != null)
            {
                exceptionText = String.Format("---------------------{0} log does not exist, writing to the Application log instead.-----------\r\n" +
                                               "This is the exception received trying to send to monitoring:\r\n\r\n{1} - {2}\r\n\r\n" +
                                               "-----------This is the error reported when writing to event log {0}-------------- " +
                                               "\r\n\r\n{3}\r\n{4}", EventLogName, ex.Message, ex.StackTrace, loggingException.Message, loggingException.StackTrace);
            }
            else if (ex != null)
            {
                exceptionText = string.Format("{0}\r\n{1}", ex.Message, ex.StackTrace);
            }
            else if (loggingException != null)
            {
                exceptionText = String.Format("---------------------{0} log does not exist, writing to the Application log instead.-----------\r\n" +
                    "-----------This is the error reported when writing to event log {0}-------------- " +
                    "\r\n\r\n{1}\r\n{2}", EventLogName, loggingException.Message, loggingException.StackTrace);
            }

            var artifactsList = new StringBuilder();

            artifactsList.AppendFormat("EventTypeId: {0}-{1}\r\nArtifacts:\r\n", eventTypeId, eventType);
            foreach (var artifact in artifactsRelatedToTheEvent)
            {
                artifactsList.AppendFormat("{0}-{1}: {2}\r\n", artifact.Id, artifact.Type, artifact.Value);
            }

            var fullMessage = string.Format("Service: {0}\r\n{1}", serviceName, artifactsList);

            return string.IsNullOrEmpty(exceptionText) ? fullMessage : exceptionText + "\r\n\r\n-------ORIGINAL MESSAGE-----------\r\n" + fullMessage;
        }

        /// <summary>
        /// MinValue makes the first failure always pass the one-minute test.
        /// </summary>
        internal DateTime EventLogTimestamp = DateTime.MinValue;
        internal object EventLogTimestampSynchronizationContext = new object();
        /// <summary>
        /// Both are copied once at construction, so later settings changes do not reach an existing
        /// instance.
        /// </summary>
        internal bool SkipQueues = MonitoringClientSettings.SkipQueues;        
        internal string OverrideServiceName = MonitoringClientSettings.OverrideServiceName;           
    }
}
