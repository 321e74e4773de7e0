namespace App.Icons
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;
    using System.Windows.Forms;
    using Autodesk.AutoCAD.ApplicationServices;
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.EditorInput;
    using Autodesk.AutoCAD.Geometry;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal partial class IconResources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        static IconResources()
        {
            LANTAVO.Main.fProject.RegisterResolvers();
        }

        internal IconResources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceStore
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new BlankImages("Ⴗ.ႤႼ", BlockPlacementJig.GetAssembly(typeof(IconResources), 833, 'ͪ'));
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo UICulture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static Bitmap IconImage01
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, RebarNative.DecodeString(2, 8, 312221396, 20), resourceCulture, '̙', '̮');
            }
        }

        internal static Bitmap IconImage02
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.TableTemplate.DecodeString(963052412, null, 2), resourceCulture, 'ũ', 'Ş');
            }
        }

        internal static Bitmap IconImage03
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.StringTables.DecodeString(1776711007, 'o', 8, null), resourceCulture, 'Ƌ', 'Ƽ');
            }
        }

        internal static Bitmap IconImage04
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.EtikTip.DecodeString(12L, 3, 1548110685, typeof(LANTAVO.DemMetraj.Metraj.LoopState)), resourceCulture, 'Ĥ', 'ē');
            }
        }

        internal static Bitmap IconImage05
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, RebarNative.DecodeString(29, 1, 312221402, 12), resourceCulture, 'ʣ', 'ʔ');
            }
        }

        internal static Bitmap IconImage06
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.TableTemplate.DecodeString(963052404, null, 7), resourceCulture, 'Ǖ', 'Ǣ');
            }
        }

        internal static Bitmap IconImage07
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.StringTables.DecodeString(1776711002, 'E', 2, null), resourceCulture, 'Ƈ', 'ư');
            }
        }

        internal static Bitmap IconImage08
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.EtikTip.DecodeString(12L, 2, 1548110681, typeof(IconGroup)), resourceCulture, '͞', 'ͩ');
            }
        }

        internal static Bitmap IconImage09
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, RebarNative.DecodeString(10, 2, 312221396, 19), resourceCulture, '̘', '̯');
            }
        }

        internal static Bitmap IconImage10
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.TableTemplate.DecodeString(963052398, null, 6), resourceCulture, '¸', '\u008F');
            }
        }

        internal static Bitmap IconImage11
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.StringTables.DecodeString(1776711004, '=', 1, null), resourceCulture, '\u0379', '͎');
            }
        }

        internal static Bitmap IconImage12
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.EtikTip.DecodeString(7L, 2, 1548110678, typeof(IconResources)), resourceCulture, '>', '\t');
            }
        }

        internal static Bitmap IconImage13
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, RebarNative.DecodeString(19, 6, 312221419, 4), resourceCulture, 'ε', '\u0382');
            }
        }

        internal static Bitmap IconImage14
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.TableTemplate.DecodeString(963052398, null, 3), resourceCulture, 'Ƣ', 'ƕ');
            }
        }

        internal static Bitmap IconImage15
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.StringTables.DecodeString(1776710977, '\u0016', 7, null), resourceCulture, 'ƍ', 'ƺ');
            }
        }

        internal static Bitmap IconImage16
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.EtikTip.DecodeString(11L, 7, 1548110678, typeof(ႨႤ)), resourceCulture, '˰', 'ˇ');
            }
        }

        internal static Bitmap IconImage17
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, RebarNative.DecodeString(20, 6, 312221422, 11), resourceCulture, 'Φ', 'Α');
            }
        }

        internal static Bitmap IconImage18
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.TableTemplate.DecodeString(963052385, null, 3), resourceCulture, 'B', 'u');
            }
        }

        internal static Bitmap IconImage19
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.StringTables.DecodeString(1776710985, '9', 2, null), resourceCulture, 'ε', '\u0382');
            }
        }

        internal static Bitmap IconImage20
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.EtikTip.DecodeString(8L, 7, 1548110669, typeof(LANTAVO.Main.fObjectProp)), resourceCulture, 'd', 'S');
            }
        }

        internal static Bitmap IconImage21
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, RebarNative.DecodeString(17, 5, 312221410, 26), resourceCulture, 'Ä', 'ó');
            }
        }

        internal static Bitmap IconImage22
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.TableTemplate.DecodeString(963052399, null, 8), resourceCulture, 'Ŀ', 'Ĉ');
            }
        }

        internal static Bitmap IconImage23
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.StringTables.DecodeString(1776710991, 'ê', 3, null), resourceCulture, 'Ͼ', 'ω');
            }
        }

        internal static Bitmap IconImage24
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.EtikTip.DecodeString(8L, 4, 1548110656, typeof(Utils.AxisNameMatcher)), resourceCulture, '\u0083', '´');
            }
        }

        internal static Bitmap IconImage25
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, RebarNative.DecodeString(7, 7, 312221434, 26), resourceCulture, 'î', 'Ù');
            }
        }

        internal static Bitmap IconImage26
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.TableTemplate.DecodeString(963052383, null, 2), resourceCulture, 'ņ', 'ű');
            }
        }

        internal static Bitmap IconImage27
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.StringTables.DecodeString(1776711028, 'Ü', 2, null), resourceCulture, '\u0080', '·');
            }
        }

        internal static Bitmap IconImage28
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.EtikTip.DecodeString(9L, 1, 1548110719, typeof(LANTAVO.DemMetraj.Metraj.ColumnHeaders)), resourceCulture, 'ϟ', 'Ϩ');
            }
        }

        internal static Bitmap IconImage29
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, RebarNative.DecodeString(25, 0, 312221435, 3), resourceCulture, 'Ï', 'ø');
            }
        }

        internal static Bitmap IconImage30
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.TableTemplate.DecodeString(963052369, null, 2), resourceCulture, '$', '\u0013');
            }
        }

        internal static Bitmap IconImage31
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.StringTables.DecodeString(1776711032, '\u008C', 0, null), resourceCulture, '̷', '̀');
            }
        }

        internal static Bitmap IconImage32
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.EtikTip.DecodeString(7L, 2, 1548110714, typeof(LANTAVO.DemMetraj.Metraj)), resourceCulture, 'ʢ', 'ʕ');
            }
        }

        internal static Bitmap IconImage33
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, RebarNative.DecodeString(28, 5, 312221428, 1), resourceCulture, 'ʎ', 'ʹ');
            }
        }

        internal static Bitmap IconImage34
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.TableTemplate.DecodeString(963052362, null, 3), resourceCulture, 'ɹ', 'Ɏ');
            }
        }

        internal static Bitmap IconImage35
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.StringTables.DecodeString(1776711018, '®', 8, null), resourceCulture, '˛', 'ˬ');
            }
        }

        internal static Bitmap IconImage36
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.EtikTip.DecodeString(11L, 7, 1548110709, typeof(LANTAVO.Main.DocReac)), resourceCulture, 'Ŗ', 'š');
            }
        }

        internal static Bitmap IconImage37
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, RebarNative.DecodeString(26, 1, 312221326, 6), resourceCulture, 'ά', 'Λ');
            }
        }

        internal static Bitmap IconImage38
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.TableTemplate.DecodeString(963052365, null, 2), resourceCulture, 'ʿ', 'ʈ');
            }
        }

        internal static Bitmap IconImage39
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.StringTables.DecodeString(1776711011, '=', 7, null), resourceCulture, 'ʣ', 'ʔ');
            }
        }

        internal static Bitmap IconImage40
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.EtikTip.DecodeString(0L, 0, 1548110700, typeof(LANTAVO.Main.StringTables)), resourceCulture, 'ʎ', 'ʹ');
            }
        }

        internal static Bitmap IconImage41
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, RebarNative.DecodeString(15, 1, 312221316, 12), resourceCulture, ';', '\u000C');
            }
        }

        internal static Bitmap IconImage42
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.TableTemplate.DecodeString(963052353, null, 4), resourceCulture, 'T', 'c');
            }
        }

        internal static Bitmap IconImage43
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.StringTables.DecodeString(1776711023, '¯', 1, null), resourceCulture, 'ƾ', 'Ɖ');
            }
        }

        internal static Bitmap IconImage44
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.EtikTip.DecodeString(13L, 0, 1548110694, typeof(LANTAVO.Main.CStyle)), resourceCulture, '͠', '͗');
            }
        }

        internal static Bitmap IconImage45
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, RebarNative.DecodeString(8, 2, 312221313, 16), resourceCulture, ',', '\u001B');
            }
        }

        internal static Bitmap IconImage46
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.TableTemplate.DecodeString(963052345, null, 2), resourceCulture, 'Ȫ', 'ȝ');
            }
        }

        internal static Bitmap IconImage47
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.StringTables.DecodeString(1776710933, 'î', 5, null), resourceCulture, 'ˢ', '˕');
            }
        }

        internal static Bitmap IconImage48
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.EtikTip.DecodeString(13L, 6, 1548110694, typeof(LANTAVO.Main.SBoyut)), resourceCulture, '\u001E', ')');
            }
        }

        internal static Bitmap IconImage49
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, RebarNative.DecodeString(14, 8, 312221329, 10), resourceCulture, 'ˏ', '˸');
            }
        }

        internal static Bitmap IconImage50
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.TableTemplate.DecodeString(963052336, null, 1), resourceCulture, 'ŭ', 'Ś');
            }
        }

        internal static Bitmap IconImage51
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.StringTables.DecodeString(1776710937, '\u0082', 3, null), resourceCulture, 'Ĭ', 'ě');
            }
        }

        internal static Bitmap IconImage52
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.EtikTip.DecodeString(1L, 8, 1548110610, typeof(LANTAVO.Main.dpTableStyle)), resourceCulture, ')', '\u001E');
            }
        }

        internal static Bitmap IconImage53
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, RebarNative.DecodeString(25, 8, 312221343, 29), resourceCulture, 'Ȑ', 'ȧ');
            }
        }

        internal static Bitmap IconImage54
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.TableTemplate.DecodeString(963052336, null, 7), resourceCulture, '̜', '̫');
            }
        }

        internal static Bitmap IconImage55
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.StringTables.DecodeString(1776710942, '\u0002', 2, null), resourceCulture, 'Ɔ', 'Ʊ');
            }
        }

        internal static Bitmap IconImage56
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.EtikTip.DecodeString(2L, 0, 1548110612, typeof(Utils)), resourceCulture, 'ȑ', 'Ȧ');
            }
        }

        internal static Bitmap IconImage57
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, RebarNative.DecodeString(3, 6, 312221355, 22), resourceCulture, 'Ƣ', 'ƕ');
            }
        }

        internal static Bitmap IconImage58
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.TableTemplate.DecodeString(963052334, null, 3), resourceCulture, 'Ŀ', 'Ĉ');
            }
        }

        internal static Bitmap IconImage59
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.StringTables.DecodeString(1776710916, '\u0010', 2, null), resourceCulture, '\r', ':');
            }
        }

        internal static Bitmap IconImage60
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.EtikTip.DecodeString(8L, 8, 1548110598, typeof(LANTAVO.Main.EnglishLabels)), resourceCulture, 'Ĕ', 'ģ');
            }
        }

        internal static Bitmap IconImage61
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, RebarNative.DecodeString(27, 3, 312221352, 7), resourceCulture, 'ĝ', 'Ī');
            }
        }

        internal static Bitmap IconImage62
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.TableTemplate.DecodeString(963052321, null, 2), resourceCulture, 'ǰ', 'Ǉ');
            }
        }

        internal static Bitmap IconImage63
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.StringTables.DecodeString(1776710924, '\u0005', 4, null), resourceCulture, 'Ɇ', 'ɱ');
            }
        }

        internal static Bitmap IconImage64
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.EtikTip.DecodeString(1L, 5, 1548110605, typeof(LANTAVO.Main.DemirTipi)), resourceCulture, '̫', '̜');
            }
        }

        internal static Bitmap IconImage65
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, RebarNative.DecodeString(31, 1, 312221344, 1), resourceCulture, 'Ƹ', 'Ə');
            }
        }

        internal static Bitmap IconImage66
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.TableTemplate.DecodeString(963052305, null, 8), resourceCulture, '\u008F', '¸');
            }
        }

        internal static Bitmap IconImage67
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.StringTables.DecodeString(1776710967, '\u001D', 5, null), resourceCulture, 'Ÿ', 'ŏ');
            }
        }

        internal static Bitmap IconImage68
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.EtikTip.DecodeString(1L, 8, 1548110602, typeof(Utils.AxisNameMatcher)), resourceCulture, 'Ą', 'ĳ');
            }
        }

        internal static Bitmap IconImage69
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, RebarNative.DecodeString(12, 7, 312221368, 0), resourceCulture, 'ʞ', 'ʩ');
            }
        }

        internal static Bitmap IconImage70
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.TableTemplate.DecodeString(963052315, null, 4), resourceCulture, 'n', 'Y');
            }
        }

        internal static Bitmap IconImage71
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.StringTables.DecodeString(1776710965, 'p', 1, null), resourceCulture, '̛', '̬');
            }
        }

        internal static Bitmap IconImage72
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.EtikTip.DecodeString(0L, 8, 1548110644, typeof(LANTAVO.Main.dpDimStyle)), resourceCulture, 'Ŀ', 'Ĉ');
            }
        }

        internal static Bitmap IconImage73
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, RebarNative.DecodeString(19, 8, 312221373, 4), resourceCulture, 'Ǘ', 'Ǡ');
            }
        }

        internal static Bitmap IconImage74
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.TableTemplate.DecodeString(963052311, null, 2), resourceCulture, 'þ', 'É');
            }
        }

        internal static Bitmap IconImage75
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.StringTables.DecodeString(1776710975, 'å', 1, null), resourceCulture, 'p', 'G');
            }
        }

        internal static Bitmap IconImage76
        {
            get
            {
                return (Bitmap)LANTAVO.Main.dpTextStyle.GetResourceObject(ResourceStore, LANTAVO.Main.EtikTip.DecodeString(8L, 0, 1548110646, typeof(LANTAVO.Main.PositionFinderForm.NameFilter)), resourceCulture, '§', '\u0090');
            }
        }

        internal static Editor GetEditor(char code, short check)
        {
            if ((check ^ code) - 111 != 0)
            {
                return null;
            }
            return Braviro.Acad.Dbase.Editor as Editor;
        }

        internal static double ApplyMathOperation(double value, short code, char check)
        {
            switch ((check ^ code) - 88)
            {
                case 0:
                    return Math.Abs(value);
                case 1:
                    return Math.Tan(value);
                case 2:
                    return Math.Sqrt(value);
                default:
                    return 0.7600333368585378;
            }
        }

        internal static bool AreTextsDifferent<TOther, TText>(TText text, TOther other, char code, char check)
            where TOther : class
            where TText : class
        {
            if ((check ^ code) - 110 != 0)
            {
                return true;
            }
            return (text as string) != (other as string);
        }

        internal static void SetControlVisible<TControl>(TControl control, char code, int check) where TControl : Control
        {
            switch ((code ^ check) - 105)
            {
                case 0:
                    control.Hide();
                    break;
                case 1:
                    control.Show();
                    break;
            }
        }

        internal static bool ReadDonatiFlag<TDonati>(TDonati donati, char code, short check) where TDonati : Braviro.Rebar.Donati
        {
            switch ((check ^ code) - 15)
            {
                case 0:
                    return donati.IsEtriye;
                case 1:
                    return donati.InclBom;
                case 2:
                    return donati.UseBalon;
                default:
                    return true;
            }
        }

        internal static void SetBalonGonText<TBalon, TText>(TBalon balon, int index, TText text, int code, int check)
            where TBalon : Braviro.Rebar.Balon
            where TText : class
        {
            if ((check ^ code) - 73 == 0)
            {
                balon.set_GonTxt(index, text as string);
            }
        }

        internal static void SetBalonChildId<TBalon>(TBalon balon, long childId, char code, char check) where TBalon : Braviro.Rebar.Balon
        {
            if ((check ^ code) - 91 == 0)
            {
                balon.ChildId1 = childId;
            }
        }

        internal static string GetAssemblyName(int code, char check)
        {
            if ((code ^ check) - 15 != 0)
            {
                return null;
            }
            return LANTAVO.Main.CKiris.AssmName as string;
        }

        internal static ObjectId GetTextStyleId<TDatabase>(TDatabase database, int code, char check) where TDatabase : Database
        {
            if ((code ^ check) - 31 != 0)
            {
                return default(ObjectId);
            }
            return database.Textstyle;
        }

        internal static bool IsClockwiseArc<TArc>(TArc arc, char code, short check) where TArc : CircularArc2d
        {
            if ((code ^ check) - 98 != 0)
            {
                return true;
            }
            return arc.IsClockWise;
        }

        internal static void SetPickerValue<TPicker>(TPicker picker, DateTime value, char code, int check) where TPicker : DateTimePicker
        {
            if ((check ^ code) - 13 == 0)
            {
                picker.Value = value;
            }
        }

        internal static Document GetDocumentFromArgs<TArgs>(TArgs args, short code, int check) where TArgs : DocumentCollectionEventArgs
        {
            if ((code ^ check) - 87 != 0)
            {
                return null;
            }
            return args.Document;
        }
    }
}
