/// <summary>
/// Event type ids, counting down from 32767 and cast to short.
/// </summary>
public enum GlobalMonitoringClientEventType : int
{
    ConcurrentWorkNearThreshold = 32767,
    ConcurrentWorkOverThreshold = 32766,
    AverageExecutionDurationTooHigh = 32765,
    ExceptionOccurred = 32764,
}
