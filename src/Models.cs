/*
 * Shapes passed between layers: a search filter, a count-plus-items page wrapper, and the overtime
 * grid row that Dapper fills by matching column names. The filter holds serial and submit-date
 * ranges, state, the logged-in position and sector, an ordering string and a pager.
 */
using BLL.Workflow._BaseInformation.enums;
using SST.ExtensionMethods.Paging;
using System;
using System.Collections.Generic;

namespace Models.BasicData.Dto
{
    public class RequestSearchDto
    {
        public int? RequestSerialFrom { get; set; }

        public int? RequestSerialTo { get; set; }

        public int? RequestState { get; set; }

        public DateTime? SubmitDateFrom { get; set; }

        public DateTime? SubmitDateTo { get; set; }

        public int? LogedInPosition { get; set; }

        public int? LogedInSector { get; set; }

        /// <summary>
        /// A Dynamic LINQ ordering string such as "Serial desc"; null or empty keeps the existing
        /// order.
        /// </summary>
        public string OrderBy { get; set; }

        public PagingRequest Pager { get; set; }
    }
}

namespace Models.BasicData.Generics
{
    public class PagingResult<T>
    {
        public int TotalCount { get; set; }

        public List<T> Items { get; set; }
    }
}

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class OverTimeRequestGridDto
    {
        public int Id { get; set; }

        public int Serial { get; set; }

        public DateTime SubmitDate { get; set; }

        public string EmployeeShortName { get; set; }

        public int RequestFinancialYear { get; set; }

        public int RequestState { get; set; }

        public int RequestType { get; set; }

        public decimal RemainingAvailableOvertimeHours { get; set; }

        /// <summary>
        /// Nullable; WFConstants.Convert reads null as Pending.
        /// </summary>
        public ResultAction? ResultAction { get; set; }

        public int? LoanAndGuarantyRequestId { get; set; }
    }
}
