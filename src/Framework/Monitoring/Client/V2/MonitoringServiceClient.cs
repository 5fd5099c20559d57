using System;
using System.ServiceModel;
using Framework.Monitoring.V2.Contract;

namespace Framework.Monitoring.Client.V2
{
    /// <summary>
    /// WCF client of the monitoring service, over the client endpoint that
    /// MonitoringClientSettings.ServiceKey names. Default gives a new client on each use, so a
    /// faulted channel is never kept.
    /// </summary>
    internal class MonitoringServiceClient : ClientBase<IMonitoringService>, IMonitoringService
    {
        public static MonitoringServiceClient Default
        {
            get { return new MonitoringServiceClient(MonitoringClientSettings.ServiceKey.ToString()); }
        }

        public MonitoringServiceClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        public void Monitor(string originatingServiceTypeName, DateTime timestamp, short eventTypeId, Artifact[] artifacts, string eventType)
        {
            try
            {
                Channel.Monitor(originatingServiceTypeName, timestamp, eventTypeId, artifacts, eventType);
                Close();
            }
            catch
            {
                Abort();
                throw;
            }
        }
    }
}
