/*
 * ModelFileInfo splits a model file string into the value as given, its bare file name and a
 * best-effort absolute path, swallowing any path errors so that construction never fails on a
 * malformed string. ModelSearchPathElement is a configuration element carrying one required file
 * path string with an empty default.
 */
using System;
using System.Configuration;
using System.IO;

namespace AlraNex.Backend.Implementation.Configuration
{
    /// <summary>
    /// All three properties are filled by the constructor; the setters let callers overwrite them
    /// afterwards.
    /// </summary>
    public class ModelFileInfo
    {
        private string _fileName;
        private string _path;
        private string _absolutePath;

        public string FileName
        {
            get => _fileName;
            set => _fileName = value;
        }

        public string Path
        {
            get => _path;
            set => _path = value;
        }

        public string AbsolutePath
        {
            get => _absolutePath;
            set => _absolutePath = value;
        }

        /// <summary>
        /// The input is stored unchanged in Path, and every later step falls back to that raw
        /// string when a call throws.
        /// </summary>
        public ModelFileInfo( string modelFile )
        {
            Path = modelFile;
            try
            {
                // For "models/a.eap" this yields "a.eap"; if the call throws, the whole input is
                // used as the file name.
                FileName = System.IO.Path.GetFileName( modelFile );
            }
            catch
            {
                FileName = modelFile;
            }

            try
            {
                // An existing file is resolved with GetFullPath directly. A relative path that
                // does not exist is combined with the current directory, so with current directory
                // C:\work, "models\a.eap" becomes C:\work\models\a.eap. A rooted path that does
                // not exist is kept as it is.
                if( File.Exists( Path ) )
                {
                    AbsolutePath = System.IO.Path.GetFullPath( Path );
                }
                else
                {
                    if( !System.IO.Path.IsPathRooted( Path ) )
                    {
                        // guess relative to the current directory
                        AbsolutePath = System.IO.Path.GetFullPath( System.IO.Path.Combine( Environment.CurrentDirectory, Path ) );
                    }
                    else
                    {
                        AbsolutePath = Path;
                    }
                }
            }
            catch
            {
                AbsolutePath = Path;
            }
        }
    }

    public class ModelSearchPathElement
        : ConfigurationElement
    {
        #region Public members

        /// <summary>
        /// DefaultValue "" lets the getter's ToString return an empty string when no value is
        /// configured.
        /// </summary>
        [ConfigurationProperty( "filePath", DefaultValue = "", IsRequired = true )]
        public string FilePath
        {
            get => this[ "filePath" ].ToString();
            set => this[ "filePath" ] = value;
        }

        #endregion Public members
    }
}
