/*
 * An entity listed in a part's PartDrawingList, with configurable entries keyed by string.
 */
using System.Collections.Generic;

namespace Jalnovik.EDS.ExcelAddIn.DataEntityBase
{
    public class DrawingInfoBase : EntityBase
    {
        public Dictionary<string, ConfigableEntity> DataConfigableRang { get; set; } = new Dictionary<string, ConfigableEntity>();
    }
}
