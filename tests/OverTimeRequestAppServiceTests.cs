/*
 * Tests the overtime request service against a newly seeded in-memory database per call, with the
 * user name stored under logedInUser1. They check filtering, bounds and ordering in Get, and
 * sorting before paging in the grid.
 */
using BLL.Workflow.AppServices.AdministrativeRequests;
using Dapper;
using Models.BasicData.Dto;
using SST.Dapper;
using SST.ExtensionMethods.Paging;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

public class OverTimeRequestAppServiceTests
{
    private static OverTimeRequestAppService Service(string userName)
    {
        var db = Database.Open();
        foreach (var (id, name) in new[] { (1, "Ali"), (2, "Badr"), (3, "Chen") })
            db.Execute("insert into Employees values (@id, @name, @name)", new { id, name });
        // Serials 1 to 5 belong to employees 2, 3, 1, 2 and 3. Only serial 5 sits at position 8,
        // so filtering on position 7 leaves serials 1 to 4.
        int[] employees = { 2, 3, 1, 2, 3 };
        for (var id = 1; id <= 5; id++)
            db.Execute("insert into OverTimeRequests (Serial, SubmitDate, EmployeeId, PositionId, SectorId, RequestState) values (@id, '2026-12-01', @employee, @position, 9, 1)",
                new { id, employee = employees[id - 1], position = id < 5 ? 7 : 8 });
        return new OverTimeRequestAppService { UW = db, LogedInUserData = new() { new("logedInUser1", userName) } };
    }

    /// <summary>
    /// Ali is employee 1 and owns serial 3, which leaves 1, 2 and 4; "Serial desc" orders them 4,
    /// 2, 1. Bounds 2 to 4 keep 2 and 4. Nobody matches no employee, so there are no rows.
    /// </summary>
    [Theory]
    [InlineData("Ali", null, null, "Serial desc", new[] { 4, 2, 1 })]
    [InlineData("Ali", 2, 4, null, new[] { 2, 4 })]
    [InlineData("Nobody", null, null, null, new int[0])]
    public async Task Get_lists_requests_waiting_for_the_user(string userName, int? from, int? to, string orderBy, int[] serials)
    {
        var search = new RequestSearchDto { RequestSerialFrom = from, RequestSerialTo = to, OrderBy = orderBy, LogedInPosition = 7, LogedInSector = 9, Pager = new() { PageNumber = 1, PageSize = 9 } };
        var page = await Service(userName).Get(search);
        Assert.Equal(serials, page.Items.Select(x => x.Serial));
        Assert.Equal(serials.Length, page.TotalCount);
    }

    [Fact]
    public async Task GetOverTimeRequestGridAsync_sorts_then_pages()
    {
        // Sorting gives Ali 3, then Badr 4, 1, then Chen 5, 2. Page 2 of size 2 is therefore 1, 5,
        // and the total of 5 is counted before paging.
        var request = new PagingRequest { PageNumber = 2, PageSize = 2, SortList = new() { "EmployeeShortName", "Serial desc" } };
        var page = await Service("Ali").GetOverTimeRequestGridAsync(request);
        Assert.Equal(new[] { 1, 5 }, page.Items.Select(x => x.Serial));
        Assert.Equal(5, page.TotalCount);
    }
}
