/*
 * Holds the required settings edited for the IP criterion: a comparison condition picked from the
 * enum, and the address text.
 */
using System.ComponentModel.DataAnnotations;
using EPiServer.Personalization.VisitorGroups;
using EPiServer.Web.Mvc.VisitorGroups;

namespace CriteriaPack.IPRangeCriterion
{
    public class IPRangeModel : CriterionModelBase
    {
        [DojoWidget(SelectionFactoryType = typeof(EnumSelectionFactory), AdditionalOptions = "{ selectOnClick: true }")]
        [Required]
        public IPCompareCondition Condition { get; set; }

        [Required]
        [DojoWidget(AdditionalOptions = "{ selectOnClick: true }")]
        public string IP { get; set; }

        public override ICriterionModel Copy()
        {
            return ShallowCopy();
        }
    }

    /// <summary>
    /// Equal compares whole address strings, while GT and LT compare octets numerically.
    /// </summary>
    public enum IPCompareCondition
    {
        Equal,
        GT,
        LT
    }
}
