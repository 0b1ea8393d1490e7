using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Jalnovik.EDS.ExcelAddIn.DataEntityBase;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// A design file read through its range configs. Each read asks the range's reader, named by the
    /// config (the base reader when none is), for fresh entities; the cells come from the sheet cache.
    /// </summary>
    public class FileEntity
    {
        public List<RangeConfigInfo> ConfigList { get; set; }

        public RangeConfigInfo GetRangeConfigByFindName( string findName )
        {
            return ConfigList.FirstOrDefault( p => p.RangeFullInfo.FindName == findName );
        }

        public List<RangeConfigInfo> GetRangeConfigListByFindName( string findName )
        {
            return ConfigList.Where( p => p.RangeFullInfo.FindName == findName ).ToList();
        }

        /// <summary>
        /// The whole range; a null config gives an empty list.
        /// </summary>
        public List<T> GetEntityListFromCache<T>( RangeConfigInfo config ) where T : EntityBase
        {
            return config == null ? new List<T>() : ReadRange( config, typeof( T ) ).Cast<T>().ToList();
        }

        /// <summary>
        /// Only the entities that start inside the row range.
        /// </summary>
        public static List<T> GetEntityListFromCache<T>( RangeConfigInfo config, RowRange rowRange ) where T : EntityBase
        {
            return config == null ? new List<T>() : ReadRange( config, typeof( T ) ).Cast<T>().Where( p => rowRange.Contains( p.RowIndex ) ).ToList();
        }

        /// <summary>
        /// Untyped read with the entity type the config names: one list for the range.
        /// </summary>
        public List<IList> GetEntityListFromCache( RangeConfigInfo config )
        {
            return config == null ? new List<IList>() : new List<IList> { ReadRange( config, typeof( EntityBase ) ) };
        }

        /// <summary>
        /// Attaches an extension range to its base range unless it is attached already.
        /// </summary>
        public void CheckAttachRangeConfig( RangeConfigInfo extConfig, RangeConfigInfo baseConfig )
        {
            if( extConfig.AttachRangeConfig == null )
            {
                extConfig.AttachRangeConfig = baseConfig;
            }
        }

        private static IList ReadRange( RangeConfigInfo config, Type entityType )
        {
            var info = config.RangeFullInfo;
            if( !string.IsNullOrEmpty( info.EntityType ) )
            {
                entityType = typeof( EntityBase ).Assembly.GetType( typeof( EntityBase ).Namespace + "." + info.EntityType, true );
            }
            var readerType = string.IsNullOrEmpty( info.ReaderName )
                                 ? typeof( DataReaderBase<> ).MakeGenericType( entityType )
                                 : typeof( FileEntity ).Assembly.GetTypes().First( t => t.Name == info.ReaderName );
            dynamic reader = Activator.CreateInstance( readerType, info );
            if( config.AttachRangeConfig != null )
            {
                reader.StartRows = ReadRange( config.AttachRangeConfig, typeof( EntityBase ) ).Cast<EntityBase>().Select( p => p.RowIndex ).ToList();
            }
            return reader.GetDataListWithFullRange();
        }
    }
}
