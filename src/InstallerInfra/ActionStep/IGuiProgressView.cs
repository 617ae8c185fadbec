namespace InstallerInfra.ActionStep
{
    /// <summary>
    /// Where a running phase reports how far it has come.
    /// </summary>
    public interface IGuiProgressView
    {
        void ReportProgress(ulong done, ulong total);
    }
}
