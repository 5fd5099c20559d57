/*
 * Exposes the client's application settings as static properties over the single Settings.Default
 * instance. Getters read the typed generated properties. Setters write through the settings
 * indexer because the generated properties have only getters, so a set changes the value that
 * later reads return. StorageManager copies SkipQueues and OverrideServiceName when the shared
 * instance is constructed, so setting those two afterwards does not change how events are sent.
 * LogName and LogSourceName are read again on every event log write.
 */
namespace Framework.Monitoring.Client.V2 {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static class MonitoringClientSettings {
         /// <summary>
         /// Returned as the base type, so callers outside the assembly can reach the settings
         /// object even though Settings itself is internal.
         /// </summary>
         public static global::System.Configuration.ApplicationSettingsBase Default {
            get {
                return global::Framework.Monitoring.Client.V2.Settings.Default;
            }
        }

         public static bool UseEventLog {
             get {
                 return global::Framework.Monitoring.Client.V2.Settings.Default.UseEventLog;
             }
             set {
                 global::Framework.Monitoring.Client.V2.Settings.Default["UseEventLog"] = value;
             }
         }

         public static string LogName
         {
             get
             {
                 return global::Framework.Monitoring.Client.V2.Settings.Default.LogName;
             }
             set
             {
                 global::Framework.Monitoring.Client.V2.Settings.Default["LogName"] = value;
             }
         }

         public static string LogSourceName
         {
             get
             {
                 return global::Framework.Monitoring.Client.V2.Settings.Default.LogSourceName;
             }
             set
             {
                 global::Framework.Monitoring.Client.V2.Settings.Default["LogSourceName"] = value;
             }
         }

         /// <summary>
         /// Typed as the contract's MonitorEndpointKey; the generated default is
         /// MonitorRepositoryMsmq.
         /// </summary>
         public static global::Framework.Monitoring.V2.Contract.MonitorEndpointKey ServiceKey
         {
             get
             {
                 return global::Framework.Monitoring.Client.V2.Settings.Default.ServiceKey;
             }
             set
             {
                 global::Framework.Monitoring.Client.V2.Settings.Default["ServiceKey"] = value;
             }
         }

         /// <summary>
         /// Empty by default, and StorageManager treats a blank value as no override, so each event
         /// keeps its own ServiceName.
         /// </summary>
         public static string OverrideServiceName
         {
             get
             {
                 return global::Framework.Monitoring.Client.V2.Settings.Default.OverrideServiceName;
             }
             set
             {
                 global::Framework.Monitoring.Client.V2.Settings.Default["OverrideServiceName"] = value;
             }
         }

         public static bool SkipQueues
         {
             get
             {
                 return global::Framework.Monitoring.Client.V2.Settings.Default.SkipQueues;
             }
             set
             {
                 global::Framework.Monitoring.Client.V2.Settings.Default["SkipQueues"] = value;
             }
         }
    }
}
