// Stand-in for SST, the maker's shared library, and for SQL Server.
using Dapper;
using Microsoft.Data.Sqlite;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Threading.Tasks;

namespace SST.ExtensionMethods.Paging
{
    public class PagingRequest
    {
        public int PageNumber { get; set; }

        public int PageSize { get; set; }

        public List<string> SortList { get; set; }
    }

    public class PagingResult<T>
    {
        public PagingRequest Request { get; set; }

        public int TotalCount { get; set; }

        public List<T> Items { get; set; }
    }

    public static class PagingResultExtensions
    {
        public static async Task<PagingResult<T>> ToPagingResultAsync<T>(this Task<PagingResult<T>> list, List<string> sortList)
        {
            var result = await list;
            var rows = result.Items.AsQueryable();
            result.TotalCount = rows.Count();
            result.Items = (sortList.Count > 0 ? rows.OrderBy(string.Join(", ", sortList)) : rows).Page(result.Request.PageNumber, result.Request.PageSize).ToList();
            return result;
        }
    }
}

namespace SST.Dapper
{
    public static class Database
    {
        public static IDbConnection Open()
        {
            var connection = new SqliteConnection("Data Source=:memory:");
            connection.Open();
            connection.Execute("create table Employees (Id int, UserName text, ShortName text); create table OverTimeRequests (Id int, Serial int, SubmitDate text, EmployeeId int, RequestFinancialYear int, RequestState int, RequestType int, RemainingAvailableOvertimeHours real, ResultAction int, LoanAndGuarantyRequestId int, PositionId int, SectorId int)");
            return connection;
        }
    }
}
