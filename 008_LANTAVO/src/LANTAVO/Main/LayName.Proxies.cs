namespace LANTAVO.Main
{
    using System;
    using System.Drawing;
    using System.Security;
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.EditorInput;
    using Braviro.Rebar;

    public static partial class LayName
    {
        /// <summary>
        /// The obfuscator's shared character table for this class; nothing in the tree fills it.
        /// </summary>
        internal static char[] CharTable;

        /// <summary>
        /// (key1 ^ key2) selects the colour: 0 the grey of the preview texts and the grid's label
        /// column, 3 the pen of the bar outline, 4 the brush of the quantity line (the colours
        /// fBalon's own multiple-bar preview uses for its outline and summary text).
        /// </summary>
        [SecuritySafeCritical]
        internal static Color PickColor(int key1, int key2)
        {
            switch (key1 ^ key2)
            {
                case 0:
                    return Color.Gray;
                case 3:
                    return Color.Lavender;
                case 4:
                    return Color.Blue;
                default:
                    return default(Color);
            }
        }

        /// <summary>
        /// (key1 ^ key2) - 124 selects the value: 0 PozLblScl, 1 PaftaOlcek, 2 RoundRad, 3 RoundVal.
        /// </summary>
        [SecuritySafeCritical]
        internal static double GetProjectValue<T0>(T0 project, int key1, int key2) where T0 : CProject
        {
            switch ((key1 ^ key2) - 124)
            {
                case 0:
                    return project.PozLblScl;
                case 1:
                    return project.PaftaOlcek;
                case 2:
                    return project.RoundRad;
                case 3:
                    return project.RoundVal;
                default:
                    return 0.0;
            }
        }

        /// <summary>
        /// (key1 ^ key2) - 79 selects the value: 0 RoundProx2Full, 1 PasPay, 2 MinGonBoy, 3 DIMLFAC,
        /// 4 PozLblScl.
        /// </summary>
        [SecuritySafeCritical]
        internal static void ApplyProjectSettings<T0>(T0 project, double value, int key1, int key2) where T0 : CProject
        {
            switch ((key1 ^ key2) - 79)
            {
                case 0:
                    project.RoundProx2Full = value;
                    break;
                case 1:
                    project.PasPay = value;
                    break;
                case 2:
                    project.MinGonBoy = value;
                    break;
                case 3:
                    project.DIMLFAC = value;
                    break;
                case 4:
                    project.PozLblScl = value;
                    break;
            }
        }

        /// <summary>
        /// (key1 ^ key2) - 67 selects the layer: 0 PozNumLay, 1 PozTxtLay, 2 GreyOutLay.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetBalloonText<T0, T1>(T1 balon, T0 text, int key1, int key2) where T0 : class where T1 : Balon
        {
            switch ((key1 ^ key2) - 67)
            {
                case 0:
                    balon.PozNumLay = (string)(object)text;
                    break;
                case 1:
                    balon.PozTxtLay = (string)(object)text;
                    break;
                case 2:
                    balon.GreyOutLay = (string)(object)text;
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static double GetBarLength<T0>(T0 donati, uint index, int key1, int key2) where T0 : Donati
        {
            return donati.get_BarLenAt(index);
        }

        [SecuritySafeCritical]
        internal static CellContentsCollection GetCellContents<T0>(T0 cell, int key1, int key2) where T0 : Cell
        {
            return cell.Contents;
        }

        [SecuritySafeCritical]
        internal static CellBorder GetRightBorder(CellBorders borders, int key1, int key2)
        {
            return borders.Right;
        }

        [SecuritySafeCritical]
        internal static Type ResolveType<T0>(T0 typeName, int key1, int key2) where T0 : class
        {
            // The table templates, under the tokens of the hidden type names Metraj's constructor
            // asks for (TableTemplate key 963054337 ^ 1, StringTables key 1776710242 ^ 5).
            if ((string)(object)typeName == "$963054336") return typeof(DimensionTranslator);
            if ((string)(object)typeName == "$1776710247") return typeof(EnglishHeaders);
            return Type.GetType((string)(object)typeName);
        }

        [SecuritySafeCritical]
        internal static void SetAngleDefault<T0>(T0 options, double value, int key1, int key2) where T0 : PromptAngleOptions
        {
            options.DefaultValue = value;
        }

        [SecuritySafeCritical]
        internal static void SetRoundCorners(CProject project, bool value, int key1, int key2)
        {
            project.RoundCorners = value;
        }
    }
}
