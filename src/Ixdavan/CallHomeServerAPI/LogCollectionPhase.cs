/*
 * Lists the log collection phases; its one member marks a canceled download.
 */
namespace CallHomeServerAPI
{
    public enum LogCollectionPhase
    {
        DownloadCanceled
    }
}
