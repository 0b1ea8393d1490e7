using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using Jalnovik.EDS.ExcelAddIn.Business.Base;
using Jalnovik.EGI.PlatformService.Contract.Dto;

namespace Velririx.EDS.EPD.File.Data
{
    /// <summary>
    /// What the platform service tells of the open file: its PCNo, the DB property list and the
    /// range configs, keyed by range name.
    /// </summary>
    public class FileData
    {
        public static FileData Instance { get; private set; } = new FileData();

        public string PCNo { get; set; }

        public List<string> DbPropertyList { get; set; } = new List<string>();

        public Dictionary<string, RangeConfigInfo> RangeConfigInfoCollections { get; set; } = new Dictionary<string, RangeConfigInfo>();

        /// <summary>
        /// Takes the service's reply from a JSON file: { "PCNo", "DbPropertyList", "Ranges": [ EpdRangeInfoDto ] }.
        /// </summary>
        public static void Load( string jsonPath )
        {
            var reply = JsonNode.Parse( System.IO.File.ReadAllText( jsonPath ) );
            Instance = new FileData
            {
                PCNo = (string)reply["PCNo"],
                DbPropertyList = reply["DbPropertyList"]?.Deserialize<List<string>>() ?? new List<string>(),
                RangeConfigInfoCollections = reply["Ranges"].Deserialize<List<EpdRangeInfoDto>>()
                                                            .ToDictionary( r => r.Name, r => new RangeConfigInfo { RangeFullInfo = r } )
            };
        }
    }
}
