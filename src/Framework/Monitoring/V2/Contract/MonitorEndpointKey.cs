namespace Framework.Monitoring.V2.Contract
{
    /// <summary>
    /// Names of the client endpoints, in the host application's config, that reach the
    /// monitoring service.
    /// </summary>
    public enum MonitorEndpointKey
    {
        MonitorRepositoryMsmq,
    }
}
