/*
 * Serializable data holder that extends FileEntity with parameter, formula, range, table and CAD
 * lists for one entity. Parameter lists come in three parallel pairs (general, main branch,
 * branch), each pairing input with internal parameters. Each of the five CAD lists also has a
 * read-only singular property that returns the list's first entry or null.
 */
using System;
using System.Collections.Generic;
using Jalnovik.EDS.ExcelAddIn.Business.Base;
using Jalnovik.EDS.ExcelAddIn.DataEntityBase;
using System.Linq;

namespace Jalnovik.EDS.ExcelAddIn.Business.ODS
{
  /// <summary>
  /// Serialization covers every auto-property below, so each object placed in these lists must be
  /// serializable as well.
  /// </summary>
  [Serializable]
    public class ODSSingleEntity : FileEntity, ICADEntity
    {
        /// <summary>
        /// Nothing is initialised here, so every list property starts as null and callers must
        /// assign a list before adding items.
        /// </summary>
        public ODSSingleEntity()
        {
            
        }

        public TitleCAEntity Title { get; set; }

        
        public TitleCAEntity TitleId { get; set; }

        public List<LimitationEntity> Limitation { get; set; }

        public List<InputParameterEntity> InputParameters { get; set; }

        public List<InternalParameterEntity> InternalParameters { get; set; }

        public List<InputParameterEntity> InputParametersMainBranch { get; set; }

        public List<InternalParameterEntity> InternalParametersMainBranch { get; set; }

        public List<InputParameterEntity> InputParametersBranch { get; set; }

        public List<InternalParameterEntity> InternalParametersBranch { get; set; }

        public List<FormulaEntity> Formulas { get; set; }

        public List<PropTitleRangeEntity> PropTitleRangeEntities { get; set; }

        public List<TableEntityBase> TableEntitys { get; set; }

        public List<XYTableEntity> XyTableEntities { get; set; }

     
        /// <summary>
        /// Declared as IList rather than List, so any list implementation can be assigned; the
        /// CADTitleInfo property below reads only the first entry.
        /// </summary>
        public System.Collections.Generic.IList<Jalnovik.EDS.ExcelAddIn.DataEntityBase.CADTitleInfo> CADTitleInfos
        {
            get;
            set;
        }


        /// <summary>
        /// This and the following three lists share the CADCommandInfo element type and differ only
        /// in which category of command they hold.
        /// </summary>
        public System.Collections.Generic.IList<Jalnovik.EDS.ExcelAddIn.DataEntityBase.CADCommandInfo> CADPropertyInfos
        {
            get;
            set;
        }


        public System.Collections.Generic.IList<Jalnovik.EDS.ExcelAddIn.DataEntityBase.CADCommandInfo> CADFeatureInfos
        {
            get;
            set;
        }


        public System.Collections.Generic.IList<Jalnovik.EDS.ExcelAddIn.DataEntityBase.CADCommandInfo> CADDimensionsInfos
        {
            get;
            set;
        }


        public System.Collections.Generic.IList<Jalnovik.EDS.ExcelAddIn.DataEntityBase.CADCommandInfo> CADChildStatusInfos
        {
            get;
            set;
        }


        /// <summary>
        /// Returns null both when the list is null and when it is empty; with two entries, only the
        /// first is exposed here.
        /// </summary>
        public Jalnovik.EDS.ExcelAddIn.DataEntityBase.CADTitleInfo CADTitleInfo
        {
            get
            {
                if (CADTitleInfos == null) return null;
                return CADTitleInfos.FirstOrDefault();
            }
       
        }


        public Jalnovik.EDS.ExcelAddIn.DataEntityBase.CADCommandInfo CADPropertyInfo
        {
            get
            {
                if (CADPropertyInfos == null) return null;
                return CADPropertyInfos.FirstOrDefault();
            }
        
        }


        public Jalnovik.EDS.ExcelAddIn.DataEntityBase.CADCommandInfo CADFeatureInfo
        {
            get
            {
                if (CADFeatureInfos == null) return null;
                return CADFeatureInfos.FirstOrDefault();
            }
            
        }


        public Jalnovik.EDS.ExcelAddIn.DataEntityBase.CADCommandInfo CADDimensionsInfo
        {
            get
            {
                if (CADDimensionsInfos == null) return null;
                return CADDimensionsInfos.FirstOrDefault();
            }
        
        }

        /// <summary>
        /// Same first-or-null rule as the other singular accessors, so this does not throw on a
        /// missing or empty list.
        /// </summary>
        public Jalnovik.EDS.ExcelAddIn.DataEntityBase.CADCommandInfo CADChildStatusInfo
        {
            get
            {
                if (CADChildStatusInfos == null) return null;
                return CADChildStatusInfos.FirstOrDefault();
            }
        
        }
    }
}
