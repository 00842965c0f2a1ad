/*
 * Decides whether a visitor's address matches the stored IPv4 address, either exactly as text or
 * by being above or below it, comparing octets from the left.
 */
using System.Linq;
using System.Security.Principal;
using System.Web;
using EPiServer.Personalization.VisitorGroups;

namespace CriteriaPack.IPRangeCriterion
{
    [VisitorGroupCriterion(
Category = "Technical Criteria",
DisplayName = "IPRange",
Description = "Criterion that matches certain IPv4 ranges")]
    public class IPRangeCriterion : CriterionBase<IPRangeModel>
    {
        public override bool IsMatch(IPrincipal principal, HttpContextBase httpContext)
        {
            if (httpContext.Request == null)
            {
                return false;
            }

            // A TestIP request value, when present, replaces the client's address.
            string ip = httpContext.Request["TestIP"] ?? httpContext.Request.UserHostAddress;

            if (Model.Condition == IPCompareCondition.Equal)
            {
                return ip == Model.IP;
            }

            // Addresses containing a colon (IPv6) never match GT or LT.
            if (ip.Contains(':'))
                return false;

            int[] visIp = ip.Split('.').Select(s => int.Parse(s)).ToArray();
            int[] valIp = Model.IP.Split('.').Select(s => int.Parse(s)).ToArray();

            for (int i = 0; i < 4; i++)
            {
                if (visIp[i] != valIp[i])
                {
                    if (Model.Condition == IPCompareCondition.GT && visIp[i] < valIp[i])
                        return false;
                    if (Model.Condition == IPCompareCondition.LT && visIp[i] > valIp[i])
                        return false;
                    return true;
                }
            }

            // Identical addresses match under both GT and LT.
            return true;
        }
    }
}
