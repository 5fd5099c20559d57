/*
 * Plain data holder for one artifact of a monitoring event: a short numeric id, a text value and a
 * type name.
 */
namespace Framework.Monitoring.Client.V2
{
    public class ClientArtifact
    {
        public ClientArtifact() { }

        public ClientArtifact(
            short id,
            string value,
            string type)
        {
            Id = id;
            Value = value;
            Type = type;
        }

        public string Type { get; set; }
        public short Id { get; set; }
        public string Value { get; set; }
    }
}
