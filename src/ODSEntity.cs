/*
 * Builds ODSSingleEntity snapshots from the shared range configuration in FileData.Instance and
 * keeps them in three slots: ODS, ODSM and ODSD. ReadCompileData rebuilds one slot, and
 * ReadSheetInfo rebuilds all three; both go through GetDataInfo. GetDataInfo looks up named range
 * configs, pulls typed rows from the cache, and appends the "Prop" extension ranges to the base
 * lists. It then walks each table down to its parts and their drawings, and finally reads the CAD
 * and XY table data. Serialize and Deserialize move a single ODSSingleEntity to and from a file
 * through ReaderHelper.
 */
using Velririx.EDS.EPD.File.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using Jalnovik.EDS.ExcelAddIn.Business.Base;
using Jalnovik.EDS.ExcelAddIn.Core.Const;
using Jalnovik.EDS.ExcelAddIn.DataEntityBase;

namespace Jalnovik.EDS.ExcelAddIn.Business.ODS
{
    [Serializable]
    public class ODSEntity
    {
        /// <summary>
        /// Filled for FileTypeFlag.ODS and ODSH, and for any other unlisted flag through the
        /// default branch of ReadCompileData.
        /// </summary>
        public ODSSingleEntity ODS { get; set; }
        public ODSSingleEntity ODSM { get; set; }
        public ODSSingleEntity ODSD { get; set; }
        /// <summary>
        /// Rebuilds only the slot that matches fileType and returns the instance it has just
        /// stored, so the caller and the property share one object. For example, ODSH is built with
        /// ODSH and stored in ODS, while an unlisted flag is built with FileTypeFlag.ODS and also
        /// stored in ODS.
        /// </summary>
        public ODSSingleEntity ReadCompileData(FileTypeFlag fileType)
        {
            switch (fileType)
            {
                case FileTypeFlag.ODS:
                case FileTypeFlag.ODSH:
                    ODS = GetDataInfo(fileType);
                    return ODS;
                case FileTypeFlag.ODSM:
                    ODSM = GetDataInfo(fileType);
                    return ODSM;
                case FileTypeFlag.ODSD:
                    ODSD = GetDataInfo(fileType);
                    return ODSD;
                default:
                    ODS = GetDataInfo(FileTypeFlag.ODS);
                    return ODS;
            }
        }
        /// <summary>
        /// Rebuilds all three slots in the order ODS, ODSM, ODSD; each slot gets a new
        /// ODSSingleEntity, so references that callers took earlier no longer match the stored
        /// ones.
        /// </summary>
        public void ReadSheetInfo()
        {
            ODS = GetDataInfo(FileTypeFlag.ODS);
            ODSM = GetDataInfo(FileTypeFlag.ODSM);
            ODSD = GetDataInfo(FileTypeFlag.ODSD);
        }

        /// <summary>
        /// Assembles a new entity in a fixed order. The config list comes first, because every
        /// GetRangeConfigByFindName lookup below searches it; then titles, parameters, limitations
        /// and formulas; then tables with their parts and drawings; then CAD and XY table data.
        /// </summary>
        protected ODSSingleEntity GetDataInfo(FileTypeFlag fileType)
        {
            ODSSingleEntity ODSBase = new ODSSingleEntity();
            // Copies the values of the shared collection into a list; both the name lookups and
            // the PartInfo/Drawing extension filters further down read this list.
            ODSBase.ConfigList = FileData.Instance.RangeConfigInfoCollections.Select(o => o.Value).ToList();
            //固化配置
            var config = ODSBase.GetRangeConfigByFindName("Title");
            // Title and TitleCA are both read as TitleCAEntity and only the first row of each is
            // kept; FirstOrDefault gives null when the list is empty.
            ODSBase.Title = ODSBase.GetEntityListFromCache<TitleCAEntity>(config).FirstOrDefault();
            config = ODSBase.GetRangeConfigByFindName("TitleCA");
            ODSBase.TitleId = ODSBase.GetEntityListFromCache<TitleCAEntity>(config).FirstOrDefault();
            // Input and Internal are assigned only when their config exists; otherwise the
            // properties are left untouched, and the Prop loops below create the lists when they
            // need to append.
            config = ODSBase.GetRangeConfigByFindName("Input");
            if (config != null)
            {
                ODSBase.InputParameters = ODSBase.GetEntityListFromCache<InputParameterEntity>(config);
            }
            config = ODSBase.GetRangeConfigByFindName("Internal");
            if (config != null)
            {
                ODSBase.InternalParameters = ODSBase.GetEntityListFromCache<InternalParameterEntity>(config);
            }
            // Each PropInternal range appends its rows after the base Internal rows; a null cache
            // result is swapped for an empty list, because List.AddRange throws on null.
            var propConfigList = ODSBase.GetRangeConfigListByFindName("PropInternal");
            if (propConfigList != null)
            {
                foreach (var item in propConfigList)
                {
                    if (item != null)
                    {
                        if (ODSBase.InternalParameters == null)
                        {
                            ODSBase.InternalParameters = new List<InternalParameterEntity>();
                        }
                        ODSBase.InternalParameters.AddRange(ODSBase.GetEntityListFromCache<InternalParameterEntity>(item) ?? new List<InternalParameterEntity>());
                    }
                }
            }
            // Same merge rule as PropInternal: PropInput rows land after the base Input rows, in
            // the order the configs are listed.
            propConfigList = ODSBase.GetRangeConfigListByFindName("PropInput");
            if (propConfigList != null)
            {
                foreach (var item in propConfigList)
                {
                    if (item != null)
                    {
                        if (ODSBase.InputParameters == null)
                        {
                            ODSBase.InputParameters = new List<InputParameterEntity>();
                        }
                        ODSBase.InputParameters.AddRange(ODSBase.GetEntityListFromCache<InputParameterEntity>(item) ?? new List<InputParameterEntity>());
                    }
                }
            }
            // Unlike the Prop ranges, the branch lists replace their property outright rather than
            // being merged.
            config = ODSBase.GetRangeConfigByFindName("InputBranch");
            if (config != null)
            {
                ODSBase.InputParametersBranch = ODSBase.GetEntityListFromCache<InputParameterEntity>(config);
            }
            config = ODSBase.GetRangeConfigByFindName("InputMainBranch");
            if (config != null)
            {
                ODSBase.InputParametersMainBranch = ODSBase.GetEntityListFromCache<InputParameterEntity>(config);
            }
            config = ODSBase.GetRangeConfigByFindName("InternalBranch");
            if (config != null)
            {
                ODSBase.InternalParametersBranch = ODSBase.GetEntityListFromCache<InternalParameterEntity>(config);
            }
            config = ODSBase.GetRangeConfigByFindName("Limitation");
            ODSBase.Limitation = ODSBase.GetEntityListFromCache<LimitationEntity>(config);
            config = ODSBase.GetRangeConfigByFindName("Formula");
            ODSBase.Formulas = ODSBase.GetEntityListFromCache<FormulaEntity>(config);
            // Prop formula rows are collected in a separate list and flagged IsPropFormula, then
            // appended after the base Formula rows, so base formulas always come first. For
            // example, ranges yielding RowIndex 12, then 5 and 9, are appended as 5, 9, 12.
            propConfigList = ODSBase.GetRangeConfigListByFindName("PropFormula");
            List < FormulaEntity > extendFormulaList = new List<FormulaEntity>();
            if (propConfigList != null)
            {
                foreach (var item in propConfigList)
                {
                    if (ODSBase.Formulas == null)
                    {
                        ODSBase.Formulas = new List<FormulaEntity>();
                    }
                    var tmpList = ODSBase.GetEntityListFromCache<FormulaEntity>(item);
                    if (tmpList != null)
                    {
                        tmpList = tmpList.OrderBy(o => o.RowIndex).ToList();
                        tmpList.ForEach(o => o.IsPropFormula = true);
                        extendFormulaList.AddRange(tmpList);
                    }
                }
            }
            // OrderBy is a stable sort, so rows that share a RowIndex keep the order of the ranges
            // they came from.
            extendFormulaList = extendFormulaList.OrderBy(o => o.RowIndex).ToList();
            ODSBase.Formulas.AddRange(extendFormulaList);
            propConfigList = ODSBase.GetRangeConfigListByFindName("PropTitle");
            // The list is created before the loop so that the foreach over PropTitleRangeEntities
            // below always has a list to walk, even with no PropTitle ranges.
            if (ODSBase.PropTitleRangeEntities == null)
            {
                ODSBase.PropTitleRangeEntities = new List<PropTitleRangeEntity>();
            }
            if (propConfigList != null)
            {
                foreach (var item in propConfigList)
                {
                    ODSBase.PropTitleRangeEntities.AddRange(ODSBase.GetEntityListFromCache<PropTitleRangeEntity>(item) ?? new List<PropTitleRangeEntity>());
                }
            }
            // Each PropTitle row that has a PropInternalPara becomes a synthetic formula named
            // PartPropAssignDic(<PropId>); PropId 7, for example, gives "PartPropAssignDic(7)"
            // with Data["ID"] set to "7". These are added after the sorted Prop formulas and are
            // not sorted again.
            foreach (var item in ODSBase.PropTitleRangeEntities)
            {
                if (!string.IsNullOrEmpty(item.PropInternalPara))
                {
                    FormulaEntity currentFormulaEntitty = new FormulaEntity();
                    currentFormulaEntitty.PropertyName = "PartPropAssignDic(" + item.PropId + ")";
                    currentFormulaEntitty.FormulaDetailLinkupValue = item.PropInternalPara;
                    currentFormulaEntitty.Data["ID"] = item.PropId + "";
                    // The synthetic formula reuses the title row's RowRange, so it points at the
                    // same sheet rows as its PropTitle entry.
                    currentFormulaEntitty.RowRange = item.RowRange;
                    currentFormulaEntitty.IsPropFormula = true;
                    ODSBase.Formulas.Add(currentFormulaEntitty);
                }
               
            }
            
            var tableConfig = ODSBase.GetRangeConfigByFindName("Table");
            ODSBase.TableEntitys = ODSBase.GetEntityListFromCache<TableEntityBase>(tableConfig);
            var partInfoRangeConfig = ODSBase.GetRangeConfigByFindName("PartInfo");
            var drawingRangeConfig = ODSBase.GetRangeConfigByFindName("Drawing");
            // Extension configs are picked by filtering the whole config list for AssociateRange
            // "PartInfo" or "Drawing" with IsFix equal to 0, not by name lookup, so any number of
            // them may apply.
            var partInfoRangeConfigExtList = ODSBase.ConfigList.Where(p => p.RangeFullInfo.AssociateRange == "PartInfo" && p.RangeFullInfo.IsFix == 0).ToList();
            var drawingRangeConfigExtList = ODSBase.ConfigList.Where(p => p.RangeFullInfo.AssociateRange == "Drawing" && p.RangeFullInfo.IsFix == 0).ToList();
            // A table whose trimmed, upper-cased TableType equals SystemKey.DeleteId is skipped
            // and gets no part data. A table without sub-entities reads parts inside its own
            // RowRange; otherwise each sub-entity reads parts inside its own RowRange.
            foreach (var item in ODSBase.TableEntitys)
            {
                if (!string.IsNullOrWhiteSpace(item.TableType) && item.TableType.ToUpper().Trim() == SystemKey.DeleteId)
                {
                    continue;
                }
                if (item.SubEntityList == null || !item.SubEntityList.Any())
                {
                    // Parts are limited to the table's RowRange, and each part's drawings to that
                    // part's RowRange, which gives a table, part, drawing hierarchy by row
                    // containment.
                    item.PartInfoList = FileEntity.GetEntityListFromCache<PartInfoBase>(partInfoRangeConfig, item.RowRange);
                    foreach (var partInfoItem in item.PartInfoList)
                    {
                        partInfoItem.PartDrawingList = FileEntity.GetEntityListFromCache<DrawingInfoBase>(drawingRangeConfig, partInfoItem.RowRange);

                        #region 扩展部件信息配置

                        if (partInfoRangeConfigExtList != null && partInfoRangeConfigExtList.Count > 0)
                            foreach (var configableEntityItem in partInfoRangeConfigExtList)
                            {
                                // Runs once for every pair of part and extension config, against
                                // the base PartInfo config, before that extension range is read
                                // for the part's rows.
                                ODSBase.CheckAttachRangeConfig(configableEntityItem, partInfoRangeConfig);
                                var currentConfigableEntity = FileEntity.GetEntityListFromCache<ConfigableEntity>(configableEntityItem, partInfoItem.RowRange).FirstOrDefault();
                                // Only the first extension row inside the part's rows is kept,
                                // keyed by the extension range's name. A name that is already
                                // present is never overwritten, which also stops Dictionary.Add
                                // from throwing on a duplicate key.
                                if (currentConfigableEntity != null && !partInfoItem.DataConfigableRang.Keys.Contains(configableEntityItem.RangeFullInfo.Name))
                                {
                                    partInfoItem.DataConfigableRang.Add(configableEntityItem.RangeFullInfo.Name, currentConfigableEntity);
                                }
                            }

                        #endregion

                        #region 扩展图纸信息配置

                        foreach (var drawingItem in partInfoItem.PartDrawingList)
                        {
                            // Drawings follow the same rule as parts: first matching row per
                            // extension config within the drawing's RowRange, first name wins.
                            if (drawingRangeConfigExtList != null && drawingRangeConfigExtList.Count > 0)
                                foreach (var configableEntityItem in drawingRangeConfigExtList)
                                {
                                    ODSBase.CheckAttachRangeConfig(configableEntityItem, drawingRangeConfig);
                                    var currentConfigableEntity = FileEntity.GetEntityListFromCache<ConfigableEntity>(configableEntityItem, drawingItem.RowRange).FirstOrDefault();
                                    if (currentConfigableEntity != null && !drawingItem.DataConfigableRang.Keys.Contains(configableEntityItem.RangeFullInfo.Name))
                                    {
                                        drawingItem.DataConfigableRang.Add(configableEntityItem.RangeFullInfo.Name, currentConfigableEntity);
                                    }
                                }
                        }

                        #endregion
                    }
                }
                else
                {
                    foreach (var subEntity in item.SubEntityList)
                    {
                        subEntity.PartInfoList = FileEntity.GetEntityListFromCache<PartInfoBase>(partInfoRangeConfig, subEntity.RowRange);

                        // A sub-entity inherits ID and Remark from its parent table only when it
                        // lacks its own; the parent must hold both keys for this copy.
                        if (!subEntity.Data.ContainsKey("ID"))
                        {
                            subEntity.Data.Add("ID", item.Data["ID"]);
                        }
                        if (!subEntity.Data.ContainsKey("Remark"))
                        {
                            subEntity.Data.Add("Remark", item.Data["Remark"]);
                        }
                        // From here the part and drawing extension handling repeats the
                        // single-table branch, applied to the sub-entity's parts.
                        foreach (var partInfoItem in subEntity.PartInfoList)
                        {
                            partInfoItem.PartDrawingList = FileEntity.GetEntityListFromCache<DrawingInfoBase>(drawingRangeConfig, partInfoItem.RowRange);

                            #region 扩展部件信息配置

                            if (partInfoRangeConfigExtList != null && partInfoRangeConfigExtList.Count > 0)
                                foreach (var configableEntityItem in partInfoRangeConfigExtList)
                                {
                                    ODSBase.CheckAttachRangeConfig(configableEntityItem, partInfoRangeConfig);
                                    var currentConfigableEntity = FileEntity.GetEntityListFromCache<ConfigableEntity>(configableEntityItem, partInfoItem.RowRange).FirstOrDefault();
                                    if (currentConfigableEntity != null && !partInfoItem.DataConfigableRang.Keys.Contains(configableEntityItem.RangeFullInfo.Name))
                                    {
                                        partInfoItem.DataConfigableRang.Add(configableEntityItem.RangeFullInfo.Name, currentConfigableEntity);
                                    }
                                }

                            #endregion

                            #region 扩展图纸信息配置

                            foreach (var drawingItem in partInfoItem.PartDrawingList)
                            {
                                if (drawingRangeConfigExtList != null && drawingRangeConfigExtList.Count > 0)
                                    foreach (var configableEntityItem in drawingRangeConfigExtList)
                                    {
                                        ODSBase.CheckAttachRangeConfig(configableEntityItem, drawingRangeConfig);
                                        var currentConfigableEntity = FileEntity.GetEntityListFromCache<ConfigableEntity>(configableEntityItem, drawingItem.RowRange).FirstOrDefault();
                                        if (currentConfigableEntity != null && !drawingItem.DataConfigableRang.Keys.Contains(configableEntityItem.RangeFullInfo.Name))
                                        {
                                            drawingItem.DataConfigableRang.Add(configableEntityItem.RangeFullInfo.Name, currentConfigableEntity);
                                        }
                                    }
                            }

                            #endregion
                        }
                    }
                }
            }

            // CAD ranges go through the non-generic GetEntityListFromCache. Each element is cast
            // to IList and the inner lists are flattened into one CADCommandInfo list, so two
            // inner lists of 3 and 2 commands give 5 entries in order. An element of another type
            // fails the Cast when ToList enumerates it.
            var cadPropertyConfig = ODSBase.GetRangeConfigByFindName("CADProperty");
            if (cadPropertyConfig != null)
                ODSBase.CADPropertyInfos = ODSBase.GetEntityListFromCache(cadPropertyConfig).Cast<System.Collections.IList>().SelectMany(o => o.Cast<CADCommandInfo>()).ToList();

            var cadChildStatusConfig = ODSBase.GetRangeConfigByFindName("CADChildStatus");
            if (cadChildStatusConfig != null)
                ODSBase.CADChildStatusInfos = ODSBase.GetEntityListFromCache(cadChildStatusConfig).Cast<System.Collections.IList>().SelectMany(o => o.Cast<CADCommandInfo>()).ToList();

            var cadDimensionsConfig = ODSBase.GetRangeConfigByFindName("CADDimensions");
            if (cadDimensionsConfig != null)
                ODSBase.CADDimensionsInfos = ODSBase.GetEntityListFromCache(cadDimensionsConfig).Cast<System.Collections.IList>().SelectMany(o => o.Cast<CADCommandInfo>()).ToList();

            var cadFeatureConfig = ODSBase.GetRangeConfigByFindName("CADFeature");
            if (cadFeatureConfig != null)
                ODSBase.CADFeatureInfos = ODSBase.GetEntityListFromCache(cadFeatureConfig).Cast<System.Collections.IList>().SelectMany(o => o.Cast<CADCommandInfo>()).ToList();

            var cadTitleInfoConfig = ODSBase.GetRangeConfigByFindName("CADTitleInfo");
            // CADTitleInfo uses the typed overload directly instead of the IList flattening used
            // for the other CAD ranges.
            if (cadTitleInfoConfig != null)
                ODSBase.CADTitleInfos = ODSBase.GetEntityListFromCache<CADTitleInfo>(cadTitleInfoConfig);
            //序号部分的文本信息
            ODSBase.XyTableEntities = new List<XYTableEntity>();
            // The empty list set just above keeps XyTableEntities non-null when there is no
            // XYTable range; when the range exists, its cached rows replace that list.
            config = ODSBase.GetRangeConfigByFindName("XYTable");
            if (config != null)
            {
                ODSBase.XyTableEntities = ODSBase.GetEntityListFromCache<XYTableEntity>(config);
            }
            return ODSBase;
        }
        public void ReadSheetInfoForMiddleSolution(int result)
        {
           
        }
        protected ODSSingleEntity GetDataInfoForMiddleSolution(string RangeName)
        {
            ODSSingleEntity ODSBase = new ODSSingleEntity();
            return ODSBase;
        }

        /// <summary>
        /// Runs the full three-slot read, the same as ReadSheetInfo.
        /// </summary>
        public void ReaderTest()
        {
            ReadSheetInfo();
        }


       /// <summary>
       /// Persists one ODSSingleEntity, not this ODSEntity with its three slots; the file format is
       /// whatever ReaderHelper uses.
       /// </summary>
       public void  Serialize(string filename,ODSSingleEntity entity)
        {
            ReaderHelper.Serialize(filename, entity);
        }

       /// <summary>
       /// The entity that is read back is only returned and is not placed in any slot, so callers
       /// must assign it to ODS, ODSM or ODSD themselves.
       /// </summary>
       public ODSSingleEntity Deserialize(string filename)
        {
            return ReaderHelper.Deserialize<ODSSingleEntity>(filename);
        }
    }
}
