// Stand-in for the maker's framework response wrapper (GALREVAN.Framework.ApiUtils).
namespace GALREVAN.Framework.ApiUtils.Responses;

public class ResponseObject<T>
{
    public T Data { get; set; }
    public string Message { get; set; }
}
