using System;
using System.ServiceModel;

namespace Framework.Monitoring.V2.Contract
{
    /// <summary>
    /// The monitoring service's contract: each event is sent one way, with its artifacts.
    /// </summary>
    [ServiceContract]
    public interface IMonitoringService
    {
        [OperationContract(IsOneWay = true)]
        void Monitor(string originatingServiceTypeName, DateTime timestamp, short eventTypeId, Artifact[] artifacts, string eventType);
    }
}
