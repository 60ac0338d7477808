/*
 * Contract for handing an HttpRequest to a dispatcher through AddRequest.
 */
namespace Lorrorio.Http
{
    public interface IHttpDispatcher
    {
        void AddRequest(HttpRequest request);
    }
}
