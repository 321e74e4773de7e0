/*
 * Hands out consecutive numbers kept in the working drawing's "ColumnOrder" dictionary, and offers
 * small static helpers that set or read one property of a Windows Forms control, an AutoCAD entity
 * or a Donati object. The number getter reads the stored value, increments it, writes it back and
 * returns it, so every read advances the stored counter. Each helper acts only when the
 * exclusive-or of its two key arguments, minus a fixed constant, is zero or picks a case; with any
 * other pair it does nothing or returns a fixed value. A static constructor runs a registration
 * call once, before the type is first used.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using System;
using System.IO;
using System.Reflection;
using System.Security;
using System.Windows.Forms;
using App.Icons;

namespace LANTAVO.Main
{

    public partial class Numerator
    {
        /// <summary>
        /// Runs once, before any static or instance member of Numerator is first used, so the
        /// registration call below has already run when any helper in this class is called.
        /// </summary>
        [SecuritySafeCritical]
        static Numerator()
        {
            fProject.RegisterResolvers();
        }

        /// <summary>
        /// Reading this property has side effects: it resets keyName and, when a stored value
        /// exists, writes a new number back. It returns -1 when the dictionary entry is missing,
        /// and does not create the entry.
        /// </summary>
        public int NextNumber1
        {
            get
            {
                // The key is rebuilt on every read. StoreNextNumber also uses keyName, so it
                // writes to the same entry that was just read.
                this.keyName = BalonJig.FormatString<string, object>(RebarNative.DecodeString(4, 6, 312217675, 24), TableTemplate.DecodeString(963055352, null, 6), 528, 593);
                int nextNumber = -1;
                object data = DatabaseHelper.GetDictionaryItem(fChangeProp.GetWorkingDatabase('è', 186), "ColumnOrder", this.keyName, 'ϥ', 1009);
                if (data != null)
                {
                    // Only the first value in the buffer is used; any further values are ignored.
                    ResultBufferEnumerator resultBuffer = ((ResultBuffer)data).GetEnumerator();
                    resultBuffer.MoveNext();
                    TypedValue value = resultBuffer.Current;
                    nextNumber = Convert.ToInt32(value.Value);
                    // Increments before the first store, so the stored number itself is never
                    // returned. If the first store reports false, the loop increments once more
                    // and tries again, then stops.
                    int attempts = 0;
                    do
                    {
                        nextNumber++;
                        attempts++;
                    }
                    while (!this.StoreNextNumber(nextNumber) && attempts < 2);
                }
                else
                {
                    nextNumber = -1;
                }
                // Example: a stored 41 returns 42 when the first store succeeds. If the first
                // store fails, 43 is returned whether or not the second store succeeds.
                return nextNumber;
            }
        }

        private bool StoreNextNumber(int num)
        {
            // Writes the number as a one-item buffer with type code 90, the same shape the getter
            // reads back. The method returns the boolean result of that call.
            return Braviro.Acad.XDataExtensions.setDicListItem(fChangeProp.GetWorkingDatabase('ϕ', 903), "ColumnOrder", this.keyName, new ResultBuffer(new TypedValue[] { new TypedValue(90, num) }));
        }

        /// <summary>
        /// Initial key, replaced on the first read of NextNumber1.
        /// </summary>
        private string keyName = "NextDonatiNo";

        [SecuritySafeCritical]
        internal static void SetFormattingEnabled<T0>(T0 control, bool value, int key1, int key2) where T0 : ListControl
        {
            // The property is set only when key1 XOR key2 equals 94. Any other pair leaves the
            // control unchanged.
            if ((key1 ^ key2) - 94 == 0)
            {
                control.FormattingEnabled = value;
            }
        }

        [SecuritySafeCritical]
        internal static void ApplyDonatiFlags<T0>(T0 donati, bool value, int key1, int key2) where T0 : Braviro.Rebar.Donati
        {
            // The XOR chooses the flag: 6 sets UseDbText, 7 sets InclBom and 8 sets InUpdate. Any
            // other result sets nothing.
            switch ((key1 ^ key2) - 6)
            {
                case 0:
                    donati.UseDbText = value;
                    break;
                case 1:
                    donati.InclBom = value;
                    break;
                case 2:
                    donati.InUpdate = value;
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static void ApplyBarSettings<T0>(T0 donati, uint value, short key1, char key2) where T0 : Braviro.Rebar.Donati
        {
            // Example: key2 XOR key1 of 85 gives case 3 and sets BenzerAdet. Results of 82 to 84
            // select B2F, B4F and B5F.
            switch ((key2 ^ key1) - 82)
            {
                case 0:
                    donati.B2F = value;
                    break;
                case 1:
                    donati.B4F = value;
                    break;
                case 2:
                    donati.B5F = value;
                    break;
                case 3:
                    donati.BenzerAdet = value;
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static void SetColumnHeadersHeightSizeMode<T0>(T0 grid, DataGridViewColumnHeadersHeightSizeMode value, int key1, short key2) where T0 : DataGridView
        {
            if ((key2 ^ key1) - 77 == 0)
            {
                grid.ColumnHeadersHeightSizeMode = value;
            }
        }

        [SecuritySafeCritical]
        internal static System.Drawing.Point GetControlLocation<T0>(T0 control, int key1, char key2) where T0 : Control
        {
            if ((key2 ^ key1) - 125 == 0)
            {
                return control.Location;
            }
            // A failed key check yields Point(0, 0), which callers cannot tell apart from a real
            // location at the origin.
            return default(System.Drawing.Point);
        }

        [SecuritySafeCritical]
        internal static int GetPointCoordinate(ref System.Drawing.Point point, char key1, char key2)
        {
            // An XOR of 102 returns X and 103 returns Y. Anything else returns the constant 8.
            switch ((key1 ^ key2) - 102)
            {
                case 0:
                    return point.X;
                case 1:
                    return point.Y;
                default:
                    return 8;
            }
        }

        [SecuritySafeCritical]
        internal static Editor GetCurrentEditor(short key1, char key2)
        {
            if ((key2 ^ key1) - 68 == 0)
            {
                return Braviro.Acad.Dbase.GetCurEditor();
            }
            // On a key mismatch no editor is fetched, so callers get null.
            return null;
        }

        [SecuritySafeCritical]
        internal static void SetMultiSelect<T0>(T0 grid, bool value, short key1, short key2) where T0 : DataGridView
        {
            if ((key2 ^ key1) - 109 == 0)
            {
                grid.MultiSelect = value;
            }
        }

        [SecuritySafeCritical]
        internal static void SetColumnWidth<T0>(T0 column, double value, int key1, int key2) where T0 : Column
        {
            if ((key2 ^ key1) - 124 == 0)
            {
                column.Width = value;
            }
        }

        [SecuritySafeCritical]
        internal static string GetAssemblyLocation<T0>(T0 assembly, short key1, char key2) where T0 : Assembly
        {
            if ((key2 ^ key1) - 60 == 0)
            {
                return assembly.Location;
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static bool FileExists<T0>(T0 path, int key1, short key2) where T0 : class
        {
            // With a matching pair (XOR 70) the argument is cast to string, so a non-string T0
            // throws InvalidCastException. A failed check returns true without touching the disk.
            if ((key1 ^ key2) - 70 == 0)
            {
                return File.Exists((string)(object)path);
            }
            return true;
        }

        [SecuritySafeCritical]
        internal static void DisposeStream<T0>(T0 stream, short key1, short key2) where T0 : Stream
        {
            // Disposes only when the XOR is 37. Otherwise the caller still owns the stream and
            // must release it.
            if ((key1 ^ key2) - 37 == 0)
            {
                stream.Dispose();
            }
        }

        [SecuritySafeCritical]
        internal static string GetHaspId<T0>(T0 text, short key1, char key2) where T0 : class
        {
            if ((key2 ^ key1) - 32 == 0)
            {
                // The result goes through an as-cast, so a non-string result becomes null, the
                // same value a failed key check returns.
                return (object)Braviro.Acad.XStr.getHaspId((string)(object)text) as string;
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static void SetReadOnly<T0>(T0 textBox, bool value, char key1, char key2) where T0 : TextBoxBase
        {
            // ReadOnly changes only when key2 XOR key1 equals 8.
            if ((key2 ^ key1) - 8 == 0)
            {
                textBox.ReadOnly = value;
            }
        }

        [SecuritySafeCritical]
        internal static void SetCircleCenter<T0>(T0 circle, Point3d center, int key1, char key2) where T0 : Circle
        {
            // The center moves only when the XOR equals 90. Otherwise the circle is left as it
            // was.
            if ((key1 ^ key2) - 90 == 0)
            {
                circle.Center = center;
            }
        }

        [SecuritySafeCritical]
        internal static void SetChecked<T0>(T0 checkBox, bool value, int key1, char key2) where T0 : CheckBox
        {
            // Checked is set only when key1 XOR key2 equals 92.
            if ((key1 ^ key2) - 92 == 0)
            {
                checkBox.Checked = value;
            }
        }
    }
}
