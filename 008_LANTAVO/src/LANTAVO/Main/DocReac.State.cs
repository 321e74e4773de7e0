using System.Collections;
using Autodesk.AutoCAD.DatabaseServices;

namespace LANTAVO.Main
{
    public partial class DocReac
    {
        /// <summary>What DbReacKir keeps: a flag per database it watches, and the database it works on.</summary>
        internal struct ProjectState
        {
            internal Hashtable settings;
            internal Database database;
        }
    }
}
