using System;
using System.Data;
using System.Windows.Forms;

namespace ProcessLibrary.UnitDB
{
    /// <summary>
    /// The library data: a DataSet XML file with its schema, shipped beside the unit.
    /// </summary>
    public static class LibraryDB
    {
        public static DataTable Load()
        {
            DataSet ds = new DataSet();
            ds.ReadXml(Application.StartupPath + "\\Units\\PL10.xml");
            return ds.Tables["Process"];
        }
    }
}
