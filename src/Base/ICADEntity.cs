/*
 * Holds one list of CAD title infos and four lists of CAD command infos (properties, features,
 * dimensions, child statuses), each readable and writable through its property.
 */
using System.Collections.Generic;
using Jalnovik.EDS.ExcelAddIn.DataEntityBase;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// The CAD data of a design file.
    /// </summary>
    public interface ICADEntity
    {
        IList<CADTitleInfo> CADTitleInfos { get; set; }

        IList<CADCommandInfo> CADPropertyInfos { get; set; }

        IList<CADCommandInfo> CADFeatureInfos { get; set; }

        IList<CADCommandInfo> CADDimensionsInfos { get; set; }

        IList<CADCommandInfo> CADChildStatusInfos { get; set; }
    }
}
