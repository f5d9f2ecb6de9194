/*
 * Generic envelope that carries a single result in its Data property.
 */
namespace SERP.Framework.Common.Responses;

public class ResponseObject<T>
{
    public T Data { get; set; }
}
