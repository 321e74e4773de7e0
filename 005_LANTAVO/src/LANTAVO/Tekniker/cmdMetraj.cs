/*
 * Gathers thin static wrappers that each forward one AutoCAD, Windows Forms or stream call, taking
 * extra tag and check arguments alongside the real ones. It also declares a struct that carries
 * one dialog's selection, base point, option flags and control references together. The static
 * constructor runs a project-wide resolver registration before any wrapper can execute, so every
 * call through this class happens after that registration. Generic parameters are constrained to
 * the API type each call needs, and string arguments arrive as class-typed generics and are cast
 * back to string.
 */
using System;
using System.Windows.Forms;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.GraphicsInterface;
// AutoCAD Managed API
using Acad = Autodesk.AutoCAD.ApplicationServices.Application;
using AcGi = Autodesk.AutoCAD.GraphicsInterface;

namespace LANTAVO.Tekniker
{
    public partial class cmdMetraj
    {
        /// <summary>
        /// Empty instance constructor; every helper here is static, so an instance carries no
        /// state.
        /// </summary>
        public cmdMetraj()
        {
        }

        /// <summary>
        /// Auto layout lets the runtime reorder the fields, which also means this struct cannot be
        /// marshalled to unmanaged code with a fixed layout.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct DialogControls
        {
            /// <summary>
            /// Holds a reference to the collection, so copies of the struct share the same
            /// selection rather than duplicating it.
            /// </summary>
            internal ObjectIdCollection SelectedIds;
            /// <summary>
            /// Point3d is a value type, so each struct copy carries its own base point.
            /// </summary>
            internal Point3d BasePoint;
            internal bool IsEnabled;
            internal bool IncludeBom;
            internal bool IsGapDim;
            internal bool AllowLockedLayer;
            internal bool ShowPreview;
            internal bool IsValid;
            internal GroupBox OptionsGroup;
            internal Button BrowseButton;
            internal TextBox LengthTextBox;
            internal Label LengthLabel;
            internal Label WidthLabel;
            internal TextBox WidthTextBox;
            internal Label HeightLabel;
            internal TextBox HeightTextBox;
            internal Button HeightButton;
            internal Label DepthLabel;
            internal TextBox DepthTextBox;
            internal Label UnitLabel;
            internal TextBox NoteTextBox;
            internal Label NoteLabel;
            internal GroupBox NoteGroup;
            internal CheckBox NoteCheckBox;
            internal Button NoteButton;
            internal Button NoteOkButton;
            internal Button NoteCancelButton;
            internal Button NoteClearButton;
            internal TextBox NoteValueTextBox;
            internal TextBox NoteCodeTextBox;
            internal TextBox ScaleTextBox;
            internal Label ScaleLabel;
            internal Label ScaleUnitLabel;
            internal Button ScaleButton;
            internal PictureBox ScalePreview;
            internal CheckBox ScaleCheckBox;
            internal Button ScaleResetButton;
            internal Button ScaleApplyButton;
            internal Button ScaleCancelButton;
            internal Label ScaleHintLabel;
            internal PictureBox ImageOne;
            internal PictureBox ImageTwo;
            internal PictureBox ImageThree;
            internal PictureBox ImageFour;
            internal PictureBox ImageFive;
            internal PictureBox ImageSix;
            internal ComboBox StyleComboBox;
            internal Label StyleLabel;
            internal TextBox StyleTextBox;
            internal PictureBox StylePreview;
            internal Button ConfirmButton;
            internal ToolTip HelpToolTip;
            internal Button HelpButton;
            internal CheckBox AutoCheckBox;
            internal MenuStrip MainMenu;
            internal ToolStripMenuItem FileMenuItem;
            internal ToolStripMenuItem EditMenuItem;
            internal RadioButton FirstRadio;
            internal RadioButton SecondRadio;
        }

        /// <summary>
        /// A static constructor runs once, before the first access to any static member, so every
        /// wrapper below is preceded by this registration.
        /// </summary>
        [System.Security.SecuritySafeCritical]static cmdMetraj() { LANTAVO.Main.fProject.RegisterResolvers();

        }

        [System.Security.SecuritySafeCritical]internal static bool PromptForPoint<T0>(T0 message, ref Point3d point, int tag, int check)where T0:class
        {
            // The double cast through object only succeeds when message is actually a string; any
            // other class type throws InvalidCastException. Whatever getPoint writes to its out
            // parameter replaces the caller's point, even when it returns false.
            return(((bool)Utils.getPoint ((string)(object) message,out  point)));

        }

        [System.Security.SecuritySafeCritical]internal static void WriteBytes<T0>(T0 stream,byte[]buffer,int offset,int count,char tag,char check)where T0 :System.IO.Stream
        {
            // Writes count bytes starting at buffer[offset]; stream positioning and flushing are
            // left to the caller.
            stream.Write (buffer,offset,count);

        }

        [System.Security.SecuritySafeCritical]internal static void SetAllowLockedLayer<T0>(T0 options,bool allow,int tag,char check)where T0:Autodesk.AutoCAD.EditorInput.PromptEntityOptions
        {
            // When allow is true, the entity prompt accepts picks on locked layers.
            options.AllowObjectOnLockedLayer =allow;

        }

        [System.Security.SecuritySafeCritical]internal static bool AreSameObject<T0,T1>(T0 first,T1 second,int tag,short check)where T0:DisposableWrapper where T1:DisposableWrapper
        {
            // Casting both arguments to DisposableWrapper makes the compiler pick that type's
            // equality operator instead of plain reference comparison on the generic parameters.
            return(((DisposableWrapper)first == (DisposableWrapper)second));

        }

        [System.Security.SecuritySafeCritical] internal static void SetBalonFlags<T0>(T0 balon,bool value,int tag,char check)where T0 :Braviro.Rebar.Balon
        {
            // Both flags receive the same value, so a balloon cannot end up with bill-of-materials
            // inclusion and gap dimensioning set differently through this helper.
            balon.InclBom=value;
            balon.IsGapDim =value;

        }

        [System.Security.SecuritySafeCritical]internal static bool ModifyBlockAttribute<T0,T1>(ObjectId blockId,T0 tag,T1 value,bool flag,short check,int key)where T0:class where T1:class
        {
            // Both tag and value must be strings at runtime or the casts throw; the boolean from
            // modifyAttrib is passed straight back to the caller.
            return ((bool)Braviro.Acad.Block.modifyAttrib(blockId, (string)(object)tag, (string)(object)value, flag));

        }

        [System.Security.SecuritySafeCritical] internal static void SetDefaultValue<T0>(T0 options, int value,short tag,char check)where T0 :Autodesk.AutoCAD.EditorInput.PromptIntegerOptions
        {
            // Sets the value the integer prompt offers when the user just presses Enter.
            options.DefaultValue =value ;

        }

        [System.Security.SecuritySafeCritical]internal static System.Drawing.Size GetControlSize<T0>(T0 control,int tag,short check) where T0:System.Windows.Forms.Control
        {
            // Size is a value type, so the caller gets a snapshot that later resizing does not
            // change.
            return(control.Size);
        }

        [System.Security.SecuritySafeCritical]internal static void CloseForm<T0>(T0 form,int tag,char check)where T0 :System.Windows.Forms.Form
        {
            form.Close ();

        }

        /// <summary>
        /// Choosing DropDownList, for example, restricts the combo box to its listed items.
        /// </summary>
        [System.Security.SecuritySafeCritical]internal static void SetDropDownStyle<T0>(T0 comboBox,System.Windows.Forms.ComboBoxStyle style,short tag,short check)where T0 : System.Windows.Forms.ComboBox
        {
            comboBox.DropDownStyle = style;
        }

        [System.Security.SecuritySafeCritical]internal static double GetAngle(ref Vector2d vector,char tag,short check)
        {
            // Angle is measured from the positive X axis in radians within 0 to 2π, so (0, 1)
            // gives π/2 and (0, -1) gives 3π/2.
            return(((double)vector.Angle));
        }

        [System.Security.SecuritySafeCritical]internal static void AddEntityClassFilter<T0,T1>(T1 options,T0 type,bool exactMatch,char tag,short check)where T0:System.Type where T1:Autodesk.AutoCAD.EditorInput.PromptEntityOptions
        {
            // With exactMatch false, classes derived from the given type are accepted as well; the
            // prompt's reject message should be set before this call, since AutoCAD requires it.
            options.AddAllowedClass (type,exactMatch);

        }

        [System.Security.SecuritySafeCritical]internal static Point2d GetPolylinePoint<T0>(T0 polyline,int index,int tag,short check)where T0:Autodesk.AutoCAD.DatabaseServices.Polyline
        {
            // Returns the vertex at a zero-based index in the polyline's own 2D coordinate system.
            return((polyline.GetPoint2dAt(index)));

        }

        [System.Security.SecuritySafeCritical]internal static bool PointsEqual(ref Point3d point,Point3d other,char tag,char check)
        {
            // Compares within AutoCAD's default geometric tolerance, so points that differ only by
            // tiny rounding count as equal.
            return(((bool)point.IsEqualTo(other)));

        }

        [System.Security.SecuritySafeCritical]internal static int AddPoint2d<T0>(T0 points,Point2d point,short tag,short check)where T0:Autodesk.AutoCAD.Geometry.Point2dCollection
        {
            // Add returns the new point's index, so the first point added to an empty collection
            // yields 0.
            return(((int)points.Add (point)));

        }
    }
}
