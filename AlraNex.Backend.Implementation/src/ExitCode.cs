namespace AlraNex.Backend.Implementation
{
    /// <summary>
    /// Exit codes of the desktop process (069 Program): an automatic restart on shutdown is reported as Ok.
    /// </summary>
    public enum ExitCode
    {
        Ok = 0,
        AutoRestart = 4
    }
}
