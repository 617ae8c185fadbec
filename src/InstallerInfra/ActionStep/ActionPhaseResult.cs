namespace InstallerInfra.ActionStep
{
    public class ActionPhaseResult
    {
        public ActionPhaseResult(bool succeeded, string message = "")
        {
            Succeeded = succeeded;
            Message = message;
        }

        public bool Succeeded { get; }

        /// <summary>
        /// Shown to the user when the phase failed.
        /// </summary>
        public string Message { get; }
    }
}
