namespace EvvaRex.SalesGear.Core
{
    /// <summary>
    /// An action resolved by name from the container and run by Execute.
    /// </summary>
    public interface ICommand
    {
        Response Execute();
    }

    /// <summary>
    /// A command whose response carries a result.
    /// </summary>
    public interface ICommand<T>
    {
        Response<T> Execute();
    }
}
