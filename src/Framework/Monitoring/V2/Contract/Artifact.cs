using System.Runtime.Serialization;

namespace Framework.Monitoring.V2.Contract
{
    /// <summary>
    /// One item of data attached to an event, as the monitoring service receives it.
    /// </summary>
    [DataContract]
    public class Artifact
    {
        [DataMember]
        public short ArtifactTypeId { get; set; }

        [DataMember]
        public string Value { get; set; }

        [DataMember]
        public string ArtifactType { get; set; }
    }
}
