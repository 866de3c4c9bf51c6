/*
 * Serves one page of overtime requests for a grid: the public method passes the paging request
 * through a private helper to the overtime repository, then hands the repository's task and the
 * request's sort list to an extension that produces the returned paging result.
 */
using BLL.Workflow._IAppServices;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using DAL.Workflow;
using DAL.Workflow.AdministrativeRequests;
using DAL.Workflow.GeneralRequests;
using Models.Workflow.AdministrativeRequests;
using Models.Workflow.AdministrativeRequests.Dto;
using SST.Dapper;
using SST.ExtensionMethods;
using SST.ExtensionMethods.Paging;
using System;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    public partial class OverTimeRequestAppService : WFCommonRequestFunctions, IOverTimeRequestAppService, ILogData, ISendMailData
    {
        #region Repository

        /// <summary>
        /// Evaluated on every access, so each use fetches the repository from UW and casts it;
        /// nothing is cached.
        /// </summary>
        private IOverTimeRequestRepository overTimeRequestRepository => (IOverTimeRequestRepository)UW.Repository<IOverTimeRequestRepository>();


         #endregion Repository
        #region __OverTimeRequestGrid__

        public async Task<PagingResult<OverTimeRequestGridDto>> GetOverTimeRequestGridAsync(PagingRequest request)
        {
            // Not awaited here; the task itself is passed on to the extension below.
            var list = getOverTimeRequestGridBySpGeneric(request);

            return await list.ToPagingResultAsync(request.SortList);
        }

        private Task<PagingResult<OverTimeRequestGridDto>> getOverTimeRequestGridBySpGeneric(PagingRequest request) => overTimeRequestRepository.GetOverTimeRequestGridAsync(request);

        #endregion
    }
}
