// Stand-in for the platform service's contract DTO: the service is a server that is not here, and
// its reply (the range configs of the open file) is read from a JSON file instead.
namespace Jalnovik.EGI.PlatformService.Contract.Dto
{
    /// <summary>
    /// Describes one named range of the design workbook.
    /// </summary>
    public class EpdRangeInfoDto
    {
        /// <summary>
        /// The workbook's defined name of the range.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The key the code asks for, such as "Title", "Table" or "PartInfo".
        /// </summary>
        public string FindName { get; set; }

        public string SheetName { get; set; }

        /// <summary>
        /// FindName of the range this one extends.
        /// </summary>
        public string AssociateRange { get; set; }

        /// <summary>
        /// 0 marks an extension range.
        /// </summary>
        public int IsFix { get; set; }

        /// <summary>
        /// Class name of the reader; empty gives the base reader.
        /// </summary>
        public string ReaderName { get; set; }

        /// <summary>
        /// Entity class name for the untyped read.
        /// </summary>
        public string EntityType { get; set; }
    }
}
