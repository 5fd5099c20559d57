namespace Framework.Monitoring.V2.Contract
{
    /// <summary>
    /// Event types known to every service; the client sends their names.
    /// </summary>
    public enum GlobalEventType
    {
        ExceptionOccurred = 32764,
    }
}
