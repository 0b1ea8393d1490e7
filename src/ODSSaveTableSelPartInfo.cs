/*
 * Keeps a list of entity pairs, an integer-keyed list of strings and an editor together, all set
 * once in the constructor; only the pair list is checked for null.
 */
using System;
using System.Collections.Generic;
using Jalnovik.EDS.ExcelAddIn.DataEntityBase;
using Jalnovik.EDS.ExcelAddIn.Business.Base;

namespace Jalnovik.EDS.ExcelAddIn.Business.ODS
{
    public class ODSSaveTableSelPartInfo
    {
        #region 属性

        /// <summary>
        /// The caller's list is stored by reference, so later changes made by the caller show up
        /// here.
        /// </summary>
        private List<KeyValuePair<EntityBase, EntityBase>> _tablePartMap { get; set; }
        /// <summary>
        /// The pair is a struct and is copied, but the list inside it is still shared with the
        /// caller.
        /// </summary>
        private KeyValuePair<int, List<string>> _curFileTypeRange { get; set; }
        private EditorInterface _editor { get; set; }

        #endregion

        #region 构造函数

        public ODSSaveTableSelPartInfo(List<KeyValuePair<EntityBase, EntityBase>> tablePartMap,
            KeyValuePair<int, List<string>> curFileTypeRange,
            EditorInterface editor)
        {
            // A default range or a null editor is accepted without a check.
            if (tablePartMap == null)
            {
                throw new ArgumentNullException("tablePartMap");
            }
            _tablePartMap = tablePartMap;
            _curFileTypeRange = curFileTypeRange;
            _editor = editor;
        }

        #endregion
    }
}
