/*
 * Describes one monitoring event: the reporting service, an event type name with its short id, and
 * the artifacts attached to it.
 */
using System.Collections.Generic;

namespace Framework.Monitoring.Client.V2
{
    public class ClientEvent
    {
        public string EventType { get; set; }
        public string ServiceName { get; set; }
        public short EventTypeId { get; set; }
        public IEnumerable<ClientArtifact> Artifacts { get; set; }

        public ClientEvent() { }

        public ClientEvent(
            string serviceName,
            string eventType,
            short eventTypeId,
            params ClientArtifact[] artifacts)
        {
            ServiceName = serviceName;
            EventType = eventType;
            EventTypeId = eventTypeId;
            // Calling this with no artifacts gives an empty array; StorageManager calls ToList on
            // Artifacts, so it must not be null when the event is sent.
            Artifacts = artifacts;
        }
    }
}
