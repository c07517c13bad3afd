namespace ralreRo.Helper.Global;

/// <summary>
/// Driver settings. The caller fills them and registers the instance in dependency injection.
/// </summary>
public class Settings
{
    /// <summary>
    /// Turns on the debug events and the hex logs of commands and received bytes.
    /// </summary>
    public bool Debug { get; set; }
    public RenveliaSettings Renvelia { get; set; } = new();
}

/// <summary>
/// Where the conference central unit listens.
/// </summary>
public class RenveliaSettings
{
    public string Address { get; set; } = string.Empty;
    public int Port { get; set; }
    public KeepAliveSettings KeepAlive { get; set; } = new();
}

public class KeepAliveSettings
{
    /// <summary>
    /// Turns on TCP keepalive probes on the device connection.
    /// </summary>
    public bool IsActive { get; set; }
}
