/*
 * Reads the output-parameter list from the range "<name>_OUTPUTPARALIST_RANGE" in the sheet shadow
 * for ReadRangeName, which defaults to "ODS". The first-column cell values are returned as
 * strings. The input and internal parameter lists are stored but GetDataList does not use them.
 */
using System.Collections.Generic;
using Velririx.EDS.ExcelAddIn.DataCache;
using Jalnovik.EDS.ExcelAddIn.Commons.Interface;
using Jalnovik.EDS.ExcelAddIn.DataEntityBase;

namespace Jalnovik.EDS.ExcelAddIn.Business.ODS
{
    public class ODSOutputParaListReader : ExcelBasicOperator
    {
        public List<InputParameterEntity> InputParameterList { get; set; }
        public List<InternalParameterEntity> InternalParameterList { get; set; }

        public string ReadRangeName { get; set; }

        public ODSOutputParaListReader()
        {
            ReadRangeName = "ODS";
        }

        public ODSOutputParaListReader( List<InputParameterEntity> inputParam, List<InternalParameterEntity> internalParam, string name = "ODS" )
        {
            InputParameterList = inputParam;
            InternalParameterList = internalParam;
            ReadRangeName = name;
        }

        /// <summary>
        /// Reads row indices 2 through RowCount of column 1, skipping the first row; with RowCount
        /// 4 it returns the cells at rows 2, 3 and 4. A missing range gives an empty list.
        /// </summary>
        public List<string> GetDataList()
        {
            var list = new List<string>();

            int offset = 1;
            var rang = ExcelSheetShadow.Instance( ReadRangeName ).GetRange( string.Format( "{0}_OUTPUTPARALIST_RANGE", ReadRangeName ) );
            if( rang != null )
            {
                for( var row = 1; row < rang.RowCount; row++ )
                {
                    var value = rang[row + offset, 1];
                    list.Add( value );
                }
            }
            return list;
        }
    }
}
