// Stand-in for the monitoring service, which in production reads an MSMQ queue that this
// platform lacks. It hosts IMonitoringService over BasicHttpBinding and prints each event it
// receives, until Enter or the end of its input.
using System;
using System.ServiceModel;
using Framework.Monitoring.V2.Contract;

namespace MonitoringService
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class PrintingMonitoringService : IMonitoringService
    {
        private readonly object printing = new object();

        public void Monitor(string originatingServiceTypeName, DateTime timestamp, short eventTypeId, Artifact[] artifacts, string eventType)
        {
            lock (printing)
            {
                Console.WriteLine("{0:o} {1} {2} {3}", timestamp, originatingServiceTypeName, eventTypeId, eventType);
                foreach (var artifact in artifacts ?? new Artifact[0])
                {
                    Console.WriteLine("    {0} {1}: {2}", artifact.ArtifactTypeId, artifact.ArtifactType, artifact.Value);
                }
            }
        }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : "http://127.0.0.1:8731/Monitoring";
            var host = new ServiceHost(new PrintingMonitoringService());
            host.AddServiceEndpoint(typeof(IMonitoringService), new BasicHttpBinding(), address);
            host.Open();
            Console.WriteLine("Monitoring service stand-in listening at {0}; press Enter to stop.", address);
            Console.ReadLine();
            host.Close();
        }
    }
}
