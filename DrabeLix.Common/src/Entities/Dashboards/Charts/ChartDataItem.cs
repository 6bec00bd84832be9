/*
 * One chart point: an item id with X and Y values typed as object, set either through the
 * three-argument constructor or through the properties.
 */
namespace DrabeLix.Common.Entities.Dashboards.Charts
{
    public class ChartDataItem
    {
        public ChartDataItem()
        {
        }

        public ChartDataItem(int itemId, object xvalue, object yvalue)
        {
            ItemID = itemId;
            XValue = xvalue;
            YValue = yvalue;
        }

        public int ItemID { get; set; }

        public object XValue { get; set; }

        public object YValue { get; set; }
    }
}
