/*
 * Runs IsMatch on IPRangeCriterion once per data row. Each row sets the model's condition and IP
 * and gives the request's query string, and its last value is the expected result.
 */
using System.Web;
using System.Web.Hosting;
using CriteriaPack.IPRangeCriterion;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using static CriteriaPack.IPRangeCriterion.IPCompareCondition;

[TestClass]
public class IPRangeCriterionTests
{
    [TestMethod]
    [DataRow(Equal, "10.1.2.3", "TestIP=10.1.2.3", true)]
    [DataRow(Equal, "127.0.0.1", null, true)]
    [DataRow(GT, "10.1.0.0", "TestIP=10.0.9.9", false)]
    [DataRow(LT, "10.1.0.0", "TestIP=10.0.9.9", true)]
    [DataRow(GT, "10.1.0.0", "TestIP=::1", false)]
    public void IsMatch(IPCompareCondition condition, string ip, string query, bool expected)
    {
        var criterion = new IPRangeCriterion { Model = new IPRangeModel { Condition = condition, IP = ip } };
        Assert.AreEqual(expected, criterion.IsMatch(null, new HttpContextWrapper(new HttpContext(new SimpleWorkerRequest("/", "/", "", query, null)))));
    }
}
