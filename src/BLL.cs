/*
 * Holds a database connection and the logged-in user's key/value data for request services,
 * alongside marker interfaces, a ResultAction enum and a helper that maps a missing action to
 * Pending.
 */
using BLL.Workflow._BaseInformation.enums;
using DAL.Workflow.GeneralRequests;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices
{
    public class WFCommonRequestFunctions
    {
        public IDbConnection UW { get; set; }

        public List<KeyValuePair<string, string>> LogedInUserData { get; set; }

        /// <summary>
        /// Builds a new DgRequests over the current UW on every access, so UW must be set before it
        /// is used.
        /// </summary>
        protected DgRequests _dgRequests => new DgRequests(UW);

        protected Task<List<KeyValuePair<string, string>>> GetLogedInUserData() => Task.FromResult(LogedInUserData);
    }
}

namespace BLL.Workflow._IAppServices
{
    public interface ILogData { }

    public interface ISendMailData { }
}

namespace BLL.Workflow._IAppServices.AdministrativeRequests
{
    public interface IOverTimeRequestAppService { }
}

namespace BLL.Workflow._BaseInformation
{
    public static class WFConstants
    {
        public static ResultAction Convert(ResultAction? resultAction) => resultAction ?? ResultAction.Pending;
    }
}

namespace BLL.Workflow._BaseInformation.enums
{
    public enum ResultAction { Pending, Approve, Reject, Return }
}
