/*
 * Carries a typed Result alongside the status and messages inherited from Response.
 */
namespace EvvaRex.SalesGear.Core
{
    public class Response<T> : Response
    {
        public T Result { get; set; }
    }
}
