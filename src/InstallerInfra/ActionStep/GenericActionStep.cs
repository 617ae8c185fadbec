using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace InstallerInfra.ActionStep
{
    /// <summary>
    /// A wizard step that runs its phases in order off the UI thread, with one progress bar
    /// weighted by the phases' weights. A failed phase stops the step and shows its message; the
    /// user may then go back. When every phase succeeds the wizard moves on by itself, unless the
    /// step was made to wait for the user's Next.
    /// </summary>
    public partial class GenericActionStep : UserControl, IGuiWizardStep, IGuiProgressView
    {
        private readonly List<SingleActionPhase> m_phases;
        private readonly string m_optionalStepName;
        private readonly bool m_waitForNextWhenDone;
        private readonly int m_totalWeight;
        private IWizardButtons m_wizardButtons;
        private IWizardActions m_wizardActions;
        private int m_doneWeight;
        private int m_runningWeight;

        public GenericActionStep(List<SingleActionPhase> phases, string title, string optionalStepName, bool waitForNextWhenDone)
        {
            InitializeComponent();
            m_phases = phases;
            m_optionalStepName = optionalStepName;
            m_waitForNextWhenDone = waitForNextWhenDone;
            m_totalWeight = Math.Max(1, phases.Sum(phase => phase.Weight));
            titleLabel.Text = title;
        }

        /// <summary>
        /// Asked each time the step would run; false passes over the step.
        /// </summary>
        public Func<bool> StepCondition { get; set; }

        public void StartStep(IWizardButtons wizardButtons, IWizardActions wizardActions, InstallerWizardDirection installerWizardDirection)
        {
            m_wizardButtons = wizardButtons;
            m_wizardActions = wizardActions;

            // The phases run only on the way forward; going back passes over the step.
            if (installerWizardDirection == InstallerWizardDirection.Backward)
            {
                wizardActions.Prev();
                return;
            }
            if (StepCondition != null && !StepCondition())
            {
                wizardActions.Next();
                return;
            }

            wizardButtons.Next.Enabled = false;
            wizardButtons.Prev.Enabled = false;
            progressBar.Value = 0;
            statusLabel.Text = "";
            new Thread(RunPhases) { IsBackground = true }.Start();
        }

        public void ReportProgress(ulong done, ulong total)
        {
            double phaseShare = total == 0 ? 0 : Math.Min(1.0, (double)done / total);
            int percent = (int)((m_doneWeight + m_runningWeight * phaseShare) * 100 / m_totalWeight);
            OnUiThread(() => progressBar.Value = percent);
        }

        public UserControl GetView()
        {
            return this;
        }

        public string GetOptionalStepName()
        {
            return m_optionalStepName;
        }

        private void RunPhases()
        {
            m_doneWeight = 0;
            foreach (SingleActionPhase phase in m_phases)
            {
                m_runningWeight = phase.Weight;
                OnUiThread(() => statusLabel.Text = phase.Name + "...");
                ActionPhaseResult result = phase.Run(this);
                if (!result.Succeeded)
                {
                    OnUiThread(() =>
                    {
                        statusLabel.Text = phase.Name + " failed: " + result.Message;
                        m_wizardButtons.Prev.Enabled = true;
                    });
                    return;
                }
                m_doneWeight += phase.Weight;
                ReportProgress(0, 0);
            }

            OnUiThread(() =>
            {
                statusLabel.Text = "Completed.";
                if (m_waitForNextWhenDone)
                {
                    m_wizardButtons.Next.Enabled = true;
                }
                else
                {
                    m_wizardActions.Next();
                }
            });
        }

        private void OnUiThread(Action action)
        {
            try
            {
                BeginInvoke(action);
            }
            catch (InvalidOperationException)
            {
                // The wizard was closed while the phase ran; there is nothing left to update.
            }
        }
    }
}
