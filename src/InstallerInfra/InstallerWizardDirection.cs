namespace InstallerInfra
{
    /// <summary>
    /// The way the user was moving through the wizard when a step started.
    /// </summary>
    public enum InstallerWizardDirection
    {
        Forward,
        Backward
    }
}
