/*
 * HTTP verbs a request can use: GET, POST, PUT, DELETE, PATCH.
 */
namespace Lorrorio.Http
{
    public enum HttpMethod
    {
        GET,
        POST,
        PUT,
        DELETE,        
        PATCH
    }
}
