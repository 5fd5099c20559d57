/*
 * Sends one event at each monitoring level, from debug up to error, through MonitoringClient, each
 * naming the same service. It then throws and catches an exception and reports it with
 * MonitorException. Whether each level's event goes out is left to the client and its switches.
 */
using System;
using Framework.Monitoring.Client.V2;

namespace Example
{
    /// <summary>
    /// Does a service's part: one event at each level, then an exception it caught.
    /// </summary>
    public static class Program
    {
        private const string ServiceName = "ExampleOrderService";

        public static void Main()
        {
            // ClientEvent takes the service, the event type name, its id, then artifacts;
            // ClientArtifact takes the artifact type id, the value, then the type name.
            MonitoringClient.MonitorPubSub(new ClientEvent(ServiceName, "OrderPublished", 1,
                new ClientArtifact(1, "42", "OrderId")));
            MonitoringClient.MonitorDebug(new ClientEvent(ServiceName, "CacheMissed", 2,
                new ClientArtifact(2, "orders", "CacheName")));
            MonitoringClient.MonitorInformation(new ClientEvent(ServiceName, "OrderPlaced", 3,
                new ClientArtifact(1, "42", "OrderId"), new ClientArtifact(3, "Ann", "Customer")));
            MonitoringClient.MonitorWarning(new ClientEvent(ServiceName, "StockLow", 4,
                new ClientArtifact(4, "3", "ItemsLeft")));
            MonitoringClient.MonitorError(new ClientEvent(ServiceName, "PaymentDeclined", 5,
                new ClientArtifact(5, "card expired", "Reason")));

            try
            {
                // Thrown for real so the exception carries a stack trace to report.
                throw new InvalidOperationException("The order could not be shipped.");
            }
            catch (Exception ex)
            {
                MonitoringClient.MonitorException(ServiceName, ex);
            }

            Console.WriteLine("Sent one event at each level and one exception.");
        }
    }
}
