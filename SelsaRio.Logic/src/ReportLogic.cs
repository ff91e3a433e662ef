/*
 * Defines part of a report logic class whose revenue method returns a new empty list without
 * reading the query.
 */
using SelsaRio.Entity;
using SelsaRio.Entity.Query;
using SelsaRio.UI.Model;
using System.Collections.Generic;
using System.Web;

namespace SelsaRio.Logic
{
  /// <summary>
  /// 统一处理各种查询
  /// </summary>
  public partial class ReportLogic : BaseLogic
  {
    public List<Entity.Reoprt.Revenue> RevenueList(ReportQuery query)
    {
      // The result is never null, so callers can enumerate it without checking.
      return new List<Entity.Reoprt.Revenue>();
    }


  }

  
}
