/*
 * Lets the user drag a block reference to a new location and groups many one-line helpers that
 * wrap AutoCAD, Windows Forms and HASP members. The jig keeps the block in a holder and the last
 * sampled point in a field. Each sample compares the cursor point with that field. Update then
 * moves the block to whatever the sample stored. Several helpers pick which member to read or
 * write from the XOR of two integer arguments.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Aladdin.HASP;
using LANTAVO.DemMetraj;
using LANTAVO.Main;
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Braviro.Rebar;

namespace App.Icons
{
    internal class BlockPlacementJig : EntityJig
    {
        /// <summary>
        /// The block reference becomes the jig's entity and is also kept in the holder, so Update
        /// moves the same object AutoCAD redraws. The starting position comes from the block, so
        /// the first sample at that spot reports no change.
        /// </summary>
        public BlockPlacementJig(BlockReference br) : 
            base((Entity)br)
        {
            this.holder.Block = br;
            this.position = fDemirTip.ReadBlockPosition<BlockReference>(br, 'Â', 192);
        }

        /// <summary>
        /// AutoCAD calls this for each cursor move and calls Update only when it returns OK. The
        /// prompt accepts 3D coordinates and an empty response.
        /// </summary>
        protected override SamplerStatus Sampler(JigPrompts prompts)
        {
            JigPromptPointOptions options = new JigPromptPointOptions(StringTables.DecodeString(1776713050, '8', 3, null));
            RebarMessages.SetUserInputControls<JigPromptOptions>(options, UserInputControls.Accept3dCoordinates | UserInputControls.NullResponseAccepted, 246, 128);
            PromptPointResult result = (PromptPointResult)DbReacKir.AcquireJigPoint<JigPromptPointOptions, JigPrompts>(prompts, options, 573, 634);
            // An unchanged point returns NoChange so the block is not moved or redrawn again.
            if (fProject.ArePointsEqual(this.position, fBalon.ExtractPickedPoint<PromptPointResult>(result, 337, 'ŷ'), 155, '¥'))
            {
                return SamplerStatus.NoChange;
            }
            this.position = result.Value;
            return SamplerStatus.OK;
        }

        /// <summary>
        /// Writes the position stored by the last sample into the held block. Returning true keeps
        /// the jig running.
        /// </summary>
        protected override bool Update()
        {
            RebarMessages.SetBlockPosition<BlockReference>(this.holder.Block, this.position, 190, 254);
            return true;
        }

        internal static Assembly GetAssembly<T0>(T0 type, short tag1, char tag2) where T0 : Type
        {
            return type.Assembly;
        }

        internal static Point3d OriginPoint(int tag1, int tag2)
        {
            return Point3d.Origin;
        }

        /// <summary>
        /// Chooses the flag from (selector ^ key) - 47. For example, selector 47 and key 1 give 46
        /// - 47 = -1, which matches no case, so nothing is set. Selector 47 and key 0 give 0, which
        /// sets IsPropEntry.
        /// </summary>
        internal static void SetDonatiFlags<T0>(T0 donati, bool value, int selector, short key) where T0 : Donati
        {
            switch ((selector ^ key) - 47)
            {
                case 0:
                    donati.IsPropEntry = value;
                    break;
                case 1:
                    donati.UsePozLabel = value;
                    break;
                case 2:
                    donati.ShowTotal = value;
                    break;
                case 3:
                    donati.IsEtriye = value;
                    break;
            }
        }

        /// <summary>
        /// The offset is subtracted, not added: (5,5) with offset (2,1) gives (3,4).
        /// </summary>
        internal static Point2d OffsetPoint2d(Point2d point, Vector2d offset, char tag1, char tag2)
        {
            return point - offset;
        }

        internal static ComboBox.ObjectCollection GetComboItems<T0>(T0 combo, short tag1, int tag2) where T0 : ComboBox
        {
            return combo.Items;
        }

        internal static PromptPointResult PromptForPoint<T0, T1>(T0 editor, T1 options, short tag1, char tag2) where T0 : Editor where T1 : PromptPointOptions
        {
            return editor.GetPoint(options);
        }

        /// <summary>
        /// Chooses the result from (key ^ selector) - 4. A key of 'A' (65) with selector 69 gives
        /// 65 ^ 69 = 4, so the result is the DXF name. A result of 1 gives the class name, and any
        /// other result gives null.
        /// </summary>
        internal static string GetClassName<T0>(T0 rxClass, int selector, char key) where T0 : RXClass
        {
            switch ((key ^ selector) - 4)
            {
                case 0:
                    return rxClass.DxfName;
                case 1:
                    return rxClass.Name;
                default:
                    return null;
            }
        }

        internal static int GetVertexCount<T0>(T0 polyline, short tag1, short tag2) where T0 : Polyline
        {
            return polyline.NumberOfVertices;
        }

        internal static void SetAllowSpaces<T0>(T0 options, bool value, int tag1, char tag2) where T0 : PromptStringOptions
        {
            options.AllowSpaces = value;
        }

        internal static void SetTextJustify<T0>(T0 text, AttachmentPoint justify, int tag1, char tag2) where T0 : DBText
        {
            text.Justify = justify;
        }

        internal static RowsCollection GetTableRows<T0>(T0 table, short tag1, char tag2) where T0 : Table
        {
            return table.Rows;
        }

        /// <summary>
        /// The returned Graphics draws onto the image and belongs to the caller, who must dispose
        /// it.
        /// </summary>
        internal static System.Drawing.Graphics CreateGraphics<T0>(T0 image, short tag1, int tag2) where T0 : System.Drawing.Image
        {
            return System.Drawing.Graphics.FromImage(image);
        }

        internal static void AllowEntityClass<T0, T1>(T1 options, T0 type, bool exactMatch, char tag1, char tag2) where T0 : Type where T1 : PromptEntityOptions
        {
            options.AddAllowedClass(type, exactMatch);
        }

        internal static void SetCellScale<T0>(T0 content, double scale, int tag1, int tag2) where T0 : CellContent
        {
            content.Scale = scale;
        }

        /// <summary>
        /// Reads Current without advancing, so the caller must call MoveNext before each read.
        /// </summary>
        internal static ObjectId GetNextObjectId<T0>(T0 enumerator, char tag1, char tag2) where T0 : SymbolTableEnumerator
        {
            return enumerator.Current;
        }

        /// <summary>
        /// Returns the HASP status instead of throwing, so the caller must check it.
        /// </summary>
        internal static HaspStatus LogoutHasp<T0>(T0 hasp, short tag1, int tag2) where T0 : Hasp
        {
            return hasp.Logout();
        }

        /// <summary>
        /// The runtime type is returned only when selector ^ key equals 112, and a null value then
        /// throws. Any other pair gives the Metraj type whatever the value is.
        /// </summary>
        internal static Type GetObjectType<T0>(T0 value, char key, int selector)
        {
            if ((selector ^ key) - 112 == 0)
            {
                return ((object)value).GetType();
            }
            return typeof(Metraj);
        }

        internal static long GetChild3Value<T0>(T0 donati, short tag1, int tag2) where T0 : Donati
        {
            return donati.Child3;
        }

        /// <summary>
        /// The field is chosen by (key ^ selector) - 96: 0 sets Uf and 1 sets Cmf. Other results
        /// leave the balon unchanged.
        /// </summary>
        internal static void SetBalonValues<T0>(T0 balon, double value, int selector, char key) where T0 : Braviro.Rebar.Balon
        {
            switch ((key ^ selector) - 96)
            {
                case 0:
                    balon.Uf = value;
                    break;
                case 1:
                    balon.Cmf = value;
                    break;
            }
        }

        internal static string GetToolTipText<T0>(T0 args, short tag1, char tag2) where T0 : DrawToolTipEventArgs
        {
            return args.ToolTipText;
        }

        internal static void SetDateFormat<T0>(T0 picker, DateTimePickerFormat format, char tag1, short tag2) where T0 : DateTimePicker
        {
            picker.Format = format;
        }

        /// <summary>
        /// Holds the last accepted point. Sampler compares against it and Update applies it.
        /// </summary>
        private Point3d position;

        /// <summary>
        /// Created with the jig and filled by the constructor, so the block is available to Update.
        /// </summary>
        private DbReacKir.BlockHolder holder = new DbReacKir.BlockHolder();

        /// <summary>
        /// Holds a start and end point, flags, display text and references to labels, buttons,
        /// boxes and pickers. It has no logic of its own, so every field is set and read by other
        /// code.
        /// </summary>
        internal sealed class PlacementForm
        {
            internal Point3d StartPoint;
            internal Point3d EndPoint;
            internal bool IsConfirmed;
            internal bool IsReversed;
            internal string DisplayText;
            internal Label TitleLabel;
            internal Label NameLabel;
            internal Button OkButton;
            internal Label WidthLabel;
            internal Label HeightLabel;
            internal TextBox WidthBox;
            internal Label DescriptionLabel;
            internal TextBox DescriptionBox;
            internal GroupBox OptionsGroup;
            internal CheckBox EnableCheck;
            internal Button BrowseButton;
            internal Button ApplyButton;
            internal Button ResetButton;
            internal Button PreviewButton;
            internal Button ClearButton;
            internal Button MoveUpButton;
            internal Button MoveDownButton;
            internal Button DeleteButton;
            internal Label LayerLabel;
            internal TextBox LayerBox;
            internal Label ScaleLabel;
            internal TextBox ScaleBox;
            internal Label RotationLabel;
            internal TextBox RotationBox;
            internal PictureBox PreviewPicture;
            internal Button SelectButton;
            internal PictureBox IconPicture;
            internal Button HelpButton;
            internal Label StyleLabel;
            internal TextBox StyleBox;
            internal Button StyleButton;
            internal ComboBox StyleCombo;
            internal Label ColorLabel;
            internal TextBox ColorBox;
            internal Button ColorButton;
            internal TextBox NoteBox;
            internal RadioButton SingleRadio;
            internal RadioButton MultipleRadio;
            internal Button CloseButton;
            internal Label PrefixLabel;
            internal Label SuffixLabel;
            internal TextBox SuffixBox;
            internal Label UnitLabel;
            internal Label NoteLabel;
            internal Label FooterLabel;
        }
    }
}
