using Jalnovik.EGI.PlatformService.Contract.Dto;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// One range config of the open file.
    /// </summary>
    public class RangeConfigInfo
    {
        public EpdRangeInfoDto RangeFullInfo { get; set; }

        /// <summary>
        /// The range an extension range is attached to; its entities then start on the rows where
        /// those of the attached range start.
        /// </summary>
        public RangeConfigInfo AttachRangeConfig { get; set; }
    }
}
