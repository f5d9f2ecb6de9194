/*
 * Generic envelope that carries a page of results as a Data list.
 */
using System.Collections.Generic;

namespace SERP.Framework.Common.Responses;

public class ResponsePagination<T>
{
    public List<T> Data { get; set; }
}
