using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Braviro.Acad;
using LANTAVO.Main;

namespace Properties
{
    internal static partial class Resources2
    {
        /// <summary>
        /// fKolon's state (its field model): the column being designed and its bars, the drawing
        /// settings and the ids of what OK draws, and the controls the code reaches through it.
        /// A struct, so fKolon's constructor sets its members before any object is made.
        /// </summary>
        internal struct DialogState
        {
            /// <summary>The column being designed (saved to and loaded from .3dcol files).</summary>
            public CKolon ProjectIndex;
            /// <summary>The bars of the section preview.</summary>
            public List<CDonati> Items;
            /// <summary>The project's distance unit, used to convert heights to metres.</summary>
            public XUnits Units;
            /// <summary>The short name of the project's unit.</summary>
            public string Title;
            /// <summary>The text every label of the form starts with.</summary>
            public string BlankText;
            /// <summary>The beam row last right-clicked in the grid (0 left, 1 right, 2 top, 3 bottom; -1 none).</summary>
            public int Spacing;
            /// <summary>The column cover (project PasPayCol).</summary>
            public double Scale;
            /// <summary>Drawing units per centimetre (ProjectGlobals.UnitScale).</summary>
            public double Rotation;
            /// <summary>Corners of the drawn bars are rounded (project RoundCorners).</summary>
            public bool IsLocked;
            /// <summary>The section's size in preview pixels.</summary>
            public int PixelWidth, PixelHeight;
            /// <summary>Layout distances of the drawing, multiples of Rotation.</summary>
            public double Gap, Left, Right, Bottom, Radius, Top, MinX, MaxX;
            /// <summary>The label level of the next bar placed.</summary>
            public uint Flags;
            /// <summary>The number of bars around the section.</summary>
            public int Count;
            /// <summary>Pairs of points the lap and zone dimensions are drawn between.</summary>
            public List<Point3d> Points, Vertices;
            /// <summary>The straight column bar, its balloon's entity.</summary>
            public ObjectId EntityId;
            public List<ObjectId> EntityIds, SelectedIds, HiddenIds;
            public Dictionary<string, ObjectIdCollection> IdsByLayer;
            public Dictionary<string, CColEtr> ColumnsByName;

            public TextBox PathBox, ValueBox, NameBox, HeightBox, SizeBox, LayerBox, DepthBox, AngleBox;
            public TextBox ScaleBox, OffsetBox, WidthBox, SpacingBox, GridTextBox, GridBox, OriginXBox;
            public TextBox LimitBox, ToleranceBox, OriginYBox, OriginZBox, LineBox;
            public ComboBox UnitCombo;
            public CheckBox LockCheck, EnableCheck;
            public RadioButton OptionA, OptionB;
            public Panel MainPanel;
            public PictureBox SectionImage, CoverImage, RebarImage;
            public Label OriginXLabel, WidthLabel, HeightLabel, ElevationLabel, CountLabel, DiameterLabel, CoverValueLabel, StatusLabel;
            public Button UnitField, NoteField, LengthField;
            public ToolStripMenuItem OpenMenu, SaveMenu, ExitMenu, CloseMenu;
        }
    }
}
