/*
 * Defines an abstract base whose subclasses supply the header arrays, sub-headers and title for a
 * metric report, and whose display name comes from a property holder each instance creates.
 * Alongside it sit internal static helpers that each do one operation on an AutoCAD, Windows
 * Forms, drawing or network object. Every helper takes two trailing key arguments, and only
 * GetStyleId lets them change the result.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;

namespace LANTAVO.Main
{
    using Autodesk.AutoCAD.Geometry;
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.EditorInput;
    using Autodesk.AutoCAD.Windows;
    
    /******************************************************************************/
    public abstract class MetricSettings
    {
        /// <summary>
        /// Each concrete settings class decides the contents of these header arrays; the base class
        /// only declares them as read-only.
        /// </summary>
        public abstract string[] NORHDR { get; }
        public abstract string[] CMPHDR { get; }
        public abstract string[] SUMMRY { get; }
        public abstract string[] EXTHDR { get; }
        public abstract string[] GAPHDR { get; }
        
        /// <summary>
        /// Single-string headings and the title, likewise filled in by each subclass.
        /// </summary>
        public abstract string HDR2     { get; }
        public abstract string HDR3     { get; }       
        public abstract string TITLE    { get; }

        /// <summary>
        /// Reads the name from the holder created with the instance, so the holder itself is never
        /// null here.
        /// </summary>
        public string DisplayName { get { return this.da.name; } }

        private fChangeProp.ChangePropertyHolder da = new fChangeProp.ChangePropertyHolder();

        /**************************************************************************/    
        protected MetricSettings(
            )
        {
        }

        /**************************************************************************/
        internal static string ReadSubstring<T0>(T0 text, int startIndex, int length, int keyA, int keyB) where T0 : class
        {
            // The as cast turns any non-string argument into null, and Substring then throws
            // NullReferenceException; a range past the end of the string throws
            // ArgumentOutOfRangeException.
            string value = text as string;
            return value.Substring(startIndex, length);
        }

        /**************************************************************************/
        internal static Database GetActiveDatabase(int keyA, short keyB)
        {
            // Routing through object lets the as cast accept any value; anything that is not an
            // AutoCAD Database comes back as null.
            return (object)Braviro.Acad.Dbase.Database as Database;
        }

        /**************************************************************************/
        internal static void SetChecked<T0>(T0 button, bool value, short keyA, char keyB) where T0 : RadioButton
        {
            button.Checked = value;
        }

        /**************************************************************************/
        internal static DpUnit GetUnits<T0>(T0 project, short keyA, int keyB) where T0 : CProject
        {
            return project.Units;
        }

        /**************************************************************************/
        internal static string[] GetEnumNames<T0>(T0 enumType, short keyA, int keyB) where T0 : Type
        {
            // Enum.GetNames throws ArgumentException when the type passed is not an enum.
            return Enum.GetNames(enumType);
        }

        /**************************************************************************/
        internal static void SetProjectRevision<T0, T1>(T1 project, T0 revision, short keyA, short keyB) where T0 : class where T1 : CProject
        {
            // A revision argument that is not a string is stored as null.
            project.RevSeb = revision as string;
        }

        /**************************************************************************/
        internal static void SetDrawMode<T0>(T0 comboBox, DrawMode mode, int keyA, char keyB) where T0 : ComboBox
        {
            comboBox.DrawMode = mode;
        }

        /**************************************************************************/
        internal static void SetColumnName<T0, T1>(T1 column, T0 columnName, short keyA, short keyB) where T0 : class where T1 : DataGridViewColumn
        {
            // As with the revision, a non-string name is assigned as null.
            column.Name = columnName as string;
        }

        /**************************************************************************/
        internal static int AddObjectId<T0>(T0 ids, ObjectId id, int keyA, short keyB) where T0 : ObjectIdCollection
        {
            // Returns the position at which the id was added in the collection.
            return ids.Add(id);
        }

        /**************************************************************************/
        internal static ObjectId GetStyleId<T0>(T0 database, int keyA, int keyB) where T0 : Database
        {
            // The two keys pick the style: for example keyA 0 and keyB 65 give 0, the table style;
            // keyA 0 and keyB 66 give 1, the text style; keyA 1 and keyB 65 give 64 minus 65, that
            // is -1, so no style.
            int selector = (keyB ^ keyA) - 65;
            if (selector == 0)
                return database.Tablestyle;
            if (selector == 1)
                return database.Textstyle;
            // Any selector other than 0 or 1 falls through to the null id.
            return ObjectId.Null;
        }

        /**************************************************************************/
        internal static AppDomain GetCurrentDomain(char keyA, int keyB)
        {
            return AppDomain.CurrentDomain;
        }

        /**************************************************************************/
        internal static void RotateFlipImage<T0>(T0 image, System.Drawing.RotateFlipType flipType, int keyA, short keyB) where T0 : System.Drawing.Image
        {
            // Image.RotateFlip changes the image in place, so the caller's image is altered rather
            // than copied.
            image.RotateFlip(flipType);
        }

        /**************************************************************************/
        internal static CellContent GetCellContent<T0>(T0 contents, int index, char keyA, int keyB) where T0 : CellContentsCollection
        {
            // The as cast yields null rather than throwing if the item is not a CellContent.
            return contents[index] as CellContent;
        }

        /**************************************************************************/
        internal static void SetDefaultValue<T0>(T0 options, double value, int keyA, int keyB) where T0 : PromptDistanceOptions
        {
            // The default distance only takes effect once UseDefaultValue is also set, for example
            // through SetUseDefaultValue.
            options.DefaultValue = value;
        }

        /**************************************************************************/
        internal static void SetUseDefaultValue<T0>(T0 options, bool value, int keyA, int keyB) where T0 : PromptNumericalOptions
        {
            options.UseDefaultValue = value;
        }

        /**************************************************************************/
        internal static void SetCredentials<T0, T1>(T1 client, T0 credentials, int keyA, char keyB) where T0 : System.Net.ICredentials where T1 : System.Net.WebClient
        {
            // The credentials apply to requests the client makes after this assignment.
            client.Credentials = credentials;
        }

        /**************************************************************************/
        internal static bool IsClockwise<T0>(T0 arc, int keyA, short keyB) where T0 : CircularArc2d
        {
            // Reads the arc's direction flag directly.
            return arc.IsClockWise;
        }
    }
}
