/*
 * Static entry point for reporting monitoring events. Each Monitor method reads its own
 * ConfiguredSettings flag on every call and, when it is enabled, hands the event and an event log
 * entry type to one shared StorageManager. MonitorException builds an exception event and routes
 * it through MonitorError, so the error flag governs it too. The entry type only matters when
 * StorageManager writes to the event log rather than sending to the repository.
 */
using System;
using Framework.Monitoring.V2.Contract;
using Framework.Configuration;
using System.Diagnostics;

namespace Framework.Monitoring.Client.V2
{
    public static class MonitoringClient
    {
        /// <summary>
        /// Created once by the static constructor and shared by every call from every thread;
        /// StorageManager copies SkipQueues and OverrideServiceName when it is built.
        /// </summary>
        internal static StorageManager StorageManager { get; set; }

        static MonitoringClient() 
        {
            StorageManager = new StorageManager();
        }

        public static void MonitorException(string originatingServiceTypeName, Exception exceptionEvent)
        {
            // The three artifacts carry the exception's runtime type name, its message and its
            // stack trace; exceptionEvent must not be null, because calling GetType on it throws
            // before anything is sent.
            MonitorError(new ClientEvent
            {
                ServiceName = originatingServiceTypeName,
                EventType = GlobalEventType.ExceptionOccurred.ToString(),
                EventTypeId = (short)GlobalMonitoringClientEventType.ExceptionOccurred,
                Artifacts = new ClientArtifact[]
                        {                              
                            new ClientArtifact((short)GlobalMonitoringClientArtifactType.ExceptionType,                            
                             exceptionEvent.GetType().ToString(),
                             GlobalArtifactType.ExceptionType.ToString()),

                            new ClientArtifact((short)GlobalMonitoringClientArtifactType.ExceptionMessage,                            
                             exceptionEvent.Message,
                             GlobalArtifactType.ExceptionMessage.ToString()),

                            new ClientArtifact((short)GlobalMonitoringClientArtifactType.StackTrace,                            
                             exceptionEvent.StackTrace,
                             GlobalArtifactType.StackTrace.ToString())            
                        }
            });
        }

        public static void MonitorPubSub(ClientEvent clientEvent)
        {
            if (ConfiguredSettings.EnableLogPubSubs)
            {
                // Pub-sub and debug events both map to SuccessAudit, so in the event log the entry
                // type cannot tell them apart.
                StorageManager.SendToMonitorService(clientEvent, EventLogEntryType.SuccessAudit);
            }
        }

        public static void MonitorDebug(ClientEvent clientEvent)
        {
            if (ConfiguredSettings.EnableLogDebugs)
            {
                StorageManager.SendToMonitorService(clientEvent, EventLogEntryType.SuccessAudit);
            }
        }

        public static void MonitorInformation(ClientEvent clientEvent)
        {
            if (ConfiguredSettings.EnableLogInformations)
            {
                StorageManager.SendToMonitorService(clientEvent, EventLogEntryType.Information);
            }
        }

        public static void MonitorWarning(ClientEvent clientEvent)
        {
            if (ConfiguredSettings.EnableLogWarnings)
            {
                StorageManager.SendToMonitorService(clientEvent, EventLogEntryType.Warning);
            }
        }

        public static void MonitorError(ClientEvent clientEvent)
        {
            if (ConfiguredSettings.EnableLogErrors)
            {
                StorageManager.SendToMonitorService(clientEvent, EventLogEntryType.Error);
            }
        }
    }
}
