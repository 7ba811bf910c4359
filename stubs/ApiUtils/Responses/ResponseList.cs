// Stand-in for the maker's framework list wrapper (GALREVAN.Framework.ApiUtils).
using System.Collections.Generic;

namespace GALREVAN.Framework.ApiUtils.Responses;

public class ResponseList<T>
{
    public List<T> Data { get; set; }
}
