namespace InstallerInfra
{
    /// <summary>
    /// What the wizard's Next, Back and Cancel buttons do.
    /// </summary>
    public interface IWizardActions
    {
        void Next();

        void Prev();

        void Cancel();
    }
}
