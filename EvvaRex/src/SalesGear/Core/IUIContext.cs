namespace EvvaRex.SalesGear.Core
{
    /// <summary>
    /// Values shared by the user interface, one per type (the logged-on intermediary, the user
    /// mode, the user rights...).
    /// </summary>
    public interface IUIContext
    {
        T GetContext<T>();

        void SetContext<T>(T value);
    }
}
