/*
 * Holds the fixed negative ids of the project quick filters as enum members.
 */
namespace SelsaRio.Logic
{
    /// <summary>Project quick filters (byfilter), the same ids JobOrderLogic.GetQuickFilterOpen compares.</summary>
    public class FilterEditForm
    {
        /// <summary>
        /// Other code compares these numbers, so renumbering a member changes which filter a given
        /// id selects.
        /// </summary>
        public enum EFilterTypeValue
        {
            我参与的项目 = -8888,
            我不参与的项目 = -8880,
            已完成列表不包含PHLY项目 = -8887,
            挂起的 = -8886,
            已失败 = -8885,
            我的关诸件项目 = -8884,
            全部的项目无PHLY = -8889,
            已获取PHLY的项目 = -7881,
            未获取PHLY的项目 = -7882,
            获取不到PHLY的项目 = -7883
        }
    }
}
