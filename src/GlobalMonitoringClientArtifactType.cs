/// <summary>
/// Artifact type ids, counting down from 32767 so that MonitoringClient can cast them to short.
/// </summary>
public enum GlobalMonitoringClientArtifactType : int
{
    ServiceUri = 32767,
    AverageExecutionDuration = 32766,
    CurrentActiveWork = 32765,
    StackTrace = 32764,
    ExceptionType = 32763,
    ExceptionMessage = 32762,
    WcfMessageId = 32761,
    MoveCount = 32760,
    AbortCount = 32759,
    DeliveryFailure = 32758,
    DeliveryStatus = 32757,
}
