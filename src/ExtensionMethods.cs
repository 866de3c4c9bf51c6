/*
 * ApplyOrdering sorts by a Dynamic LINQ string such as "Serial desc" and leaves the query
 * unchanged when OrderBy is null or empty. ToPagedResultAsync counts every row before taking one
 * page, and it completes synchronously.
 */
using Models.BasicData.Dto;
using Models.BasicData.Generics;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Threading.Tasks;

namespace ExtensionMethods.Ordering
{
    public static class OrderingExtensions
    {
        public static IQueryable<T> ApplyOrdering<T>(this IQueryable<T> query, RequestSearchDto search) =>
            string.IsNullOrEmpty(search.OrderBy) ? query : query.OrderBy(search.OrderBy);
    }
}

namespace ExtensionMethods.Paging
{
    public static class PagingExtensions
    {
        public static Task<PagingResult<T>> ToPagedResultAsync<T>(this IQueryable<T> query, SST.ExtensionMethods.Paging.PagingRequest pager) =>
            Task.FromResult(new PagingResult<T> { TotalCount = query.Count(), Items = query.Page(pager.PageNumber, pager.PageSize).ToList() });
    }
}
