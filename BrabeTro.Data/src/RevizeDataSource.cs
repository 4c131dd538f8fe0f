/*
 * Holds the state shared by concrete data sources: an untyped table list, created empty by the
 * constructor, and a file path left for subclasses to set.
 */
using System;
using System.Collections;
using System.Data.SqlClient;

namespace BrabeTro
{
	public abstract class RevizeDataSource
	{
	    protected ArrayList tableList;
	    protected string dbFile;

        public RevizeDataSource()
        {
            tableList = new ArrayList();
            
        }

    }

    /// <summary>
    /// Carries the version string passed at construction beside the message, readable through
    /// Version.
    /// </summary>
    public class InvalidDBVersionException : Exception
    {
        private string targetVersion;

        public InvalidDBVersionException(string message, string version) : 
            base(message)
        {
            targetVersion = version;
        }
        public string Version
        {
            get { return targetVersion; }
        }
    }
}
