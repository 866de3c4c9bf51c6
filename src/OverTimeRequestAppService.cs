/*
 * Lists the overtime requests awaiting approval as one page of grid rows. It resolves the
 * logged-in user to an employee id, asks the request data source for matching overtime requests,
 * and sorts them by the search settings. It then maps each request to a grid row, narrows the rows
 * by the optional serial and date ranges, and pages the result.
 */
#region using Directives
using Dapper;
using DAL.Workflow.Models.Requests.AdministrativeRequests;
using Models.BasicData.Dto;
using Models.BasicData.Generics;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SNF = SharedKernel.Global;
#endregion

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    using System.Linq;
    using _IAppServices.AdministrativeRequests;
    using _IAppServices;
    using ExtensionMethods.Ordering;
    using _BaseInformation.enums;
    using Newtonsoft.Json;
    using Models.Workflow.AdministrativeRequests;
    using ExtensionMethods.Paging;
    using static BLL.Workflow._BaseInformation.WFConstants;

    public partial class OverTimeRequestAppService : WFCommonRequestFunctions,
         IOverTimeRequestAppService, ILogData, ISendMailData
    {
        /// <summary>
        /// بيانات طلب الوقت الاضافي للاعتماد
        /// </summary>
        public async Task<PagingResult<OverTimeRequestGridDto>> Get(RequestSearchDto search)
        {
            List<KeyValuePair<string, string>> userData = await GetLogedInUserData();
            // If no entry has the logged-in-user key, FirstOrDefault returns a default pair, so
            // userName is null.
            var userName = userData.FirstOrDefault(x => x.Key == SharedKernel.Global.Constants.LogedInUserData.logedInUser1).Value;
            var userId = _dgRequests.GetEmployee(userName);

            // Ordering is applied before the projection, so sorting works on the source request
            // fields.
            var q = _dgRequests.GetOverTimeRequest(
                        search.RequestSerialFrom, search.RequestSerialTo, search.RequestState,
                        search.SubmitDateFrom, search.SubmitDateTo, userId,
                        search.LogedInPosition, search.LogedInSector).ApplyOrdering(search);

            // The employee name fills EmployeeShortName, and ResultAction is passed through
            // Convert; every other field is copied as is.
            var query = q.Select(r => new OverTimeRequestGridDto
            {
                LoanAndGuarantyRequestId = r.LoanAndGuarantyRequestId,
                EmployeeShortName = r.EmployeeName,
                Id = r.Id,
                RequestFinancialYear = r.RequestFinancialYear,
                Serial = r.Serial,
                SubmitDate = r.SubmitDate,
                RequestState = r.RequestState,
                RemainingAvailableOvertimeHours = r.RemainingAvailableOvertimeHours,
                RequestType = r.RequestType,
                ResultAction = Convert(r.ResultAction),
            });

            // Each bound is inclusive and is skipped when null; for example, a serial range of 10
            // to 20 keeps serials 10 through 20.
            if (search.RequestSerialFrom != null)
                query = query.Where(x => x.Serial >= search.RequestSerialFrom);
            if (search.RequestSerialTo != null)
                query = query.Where(x => x.Serial <= search.RequestSerialTo);
            if (search.SubmitDateFrom != null)
                query = query.Where(x => x.SubmitDate >= search.SubmitDateFrom);
            if (search.SubmitDateTo != null)
                query = query.Where(x => x.SubmitDate <= search.SubmitDateTo);

            // Paging uses search.Pager and runs after all filters, so the page counts only
            // matching rows.
            return await query.ToPagedResultAsync(search.Pager);
        }
    }
}
