using System.Windows.Forms;

namespace InstallerInfra
{
    /// <summary>
    /// The wizard's buttons, which a step may relabel or disable while it shows.
    /// </summary>
    public interface IWizardButtons
    {
        Button Next { get; }

        Button Prev { get; }

        Button Cancel { get; }
    }
}
