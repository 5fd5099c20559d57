namespace Framework.Monitoring.V2.Contract
{
    /// <summary>
    /// Artifact types known to every service; the client sends their names.
    /// </summary>
    public enum GlobalArtifactType
    {
        StackTrace = 32764,
        ExceptionType = 32763,
        ExceptionMessage = 32762,
    }
}
