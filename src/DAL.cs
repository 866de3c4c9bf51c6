/*
 * Dapper-based data access for overtime requests, with every query built on one join of
 * OverTimeRequests to Employees. UnitOfWork.Repository finds an implementation of an interface by
 * reflection and constructs it with the connection. GetOverTimeRequest treats a null state as any
 * state. Because SQL compares null as unknown, a null userId, position or sector yields no rows.
 * The grid query loads all rows unfiltered and unpaged, and keeps the PagingRequest in Request so
 * a later step can sort and page.
 */
using Dapper;
using DAL.Workflow.AdministrativeRequests;
using DAL.Workflow.Models.Requests.AdministrativeRequests;
using Models.Workflow.AdministrativeRequests.Dto;
using SST.ExtensionMethods.Paging;
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace DAL.Workflow
{
    public static class UnitOfWork
    {
        /// <summary>
        /// Takes the first non-interface type in this assembly assignable to T (for
        /// IOverTimeRequestRepository that is DgRequests) and passes the connection to its
        /// constructor. First throws when nothing matches, and callers must cast the returned
        /// object.
        /// </summary>
        public static object Repository<T>(this IDbConnection connection) =>
            Activator.CreateInstance(typeof(UnitOfWork).Assembly.GetTypes().First(t => !t.IsInterface && typeof(T).IsAssignableFrom(t)), connection);
    }
}

namespace DAL.Workflow.Models.Requests.AdministrativeRequests
{
    public class OverTimeRequestModel : OverTimeRequestGridDto
    {
        public string EmployeeName { get; set; }
    }
}

namespace DAL.Workflow.AdministrativeRequests
{
    public interface IOverTimeRequestRepository
    {
        Task<PagingResult<OverTimeRequestGridDto>> GetOverTimeRequestGridAsync(PagingRequest request);
    }
}

namespace DAL.Workflow.GeneralRequests
{
    public class DgRequests(IDbConnection connection) : IOverTimeRequestRepository
    {
        /// <summary>
        /// ShortName is aliased twice so one query fills both EmployeeName on OverTimeRequestModel
        /// and EmployeeShortName on the grid DTO.
        /// </summary>
        private const string overTimeRequests = "select r.*, e.ShortName EmployeeName, e.ShortName EmployeeShortName from OverTimeRequests r join Employees e on e.Id = r.EmployeeId";

        public int? GetEmployee(string userName) =>
            connection.QueryFirstOrDefault<int?>("select Id from Employees where UserName = @userName", new { userName });

        // Get applies the serial and submit date bounds itself.
        public IQueryable<OverTimeRequestModel> GetOverTimeRequest(int? serialFrom, int? serialTo, int? state,
            DateTime? submitDateFrom, DateTime? submitDateTo, int? userId, int? position, int? sector) =>
            connection.Query<OverTimeRequestModel>(overTimeRequests + " where r.RequestState = coalesce(@state, r.RequestState) and r.EmployeeId <> @userId and r.PositionId = @position and r.SectorId = @sector",
                new { state, userId, position, sector }).AsQueryable();

        public async Task<PagingResult<OverTimeRequestGridDto>> GetOverTimeRequestGridAsync(PagingRequest request) =>
            new PagingResult<OverTimeRequestGridDto> { Request = request, Items = (await connection.QueryAsync<OverTimeRequestGridDto>(overTimeRequests)).ToList() };
    }
}
