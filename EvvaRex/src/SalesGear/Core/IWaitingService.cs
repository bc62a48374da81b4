namespace EvvaRex.SalesGear.Core
{
    /// <summary>
    /// Busy indication: each Start adds count progress steps until its IBusyWaiting is disposed.
    /// </summary>
    public interface IWaitingService
    {
        IBusyWaiting Start(int count = 0);

        IBusyWaiting Start(string status, int count);

        void StopAll();

        void StartLong();

        void StopLong();

        void ShowStatusMessage(string message);
    }
}
