/*
 * Sets defaults and drawing-wide updates on the bar (Donati) and balloon (Balon) entities, and
 * rounds polyline corners inside a database transaction. It also supplies small static wrappers.
 * Most of them read or write one property, run an editor prompt or do one calculation only when
 * two key arguments XOR to a fixed value, and return a fixed fallback otherwise. DecodeString
 * rebuilds text from the char table that the static constructor fills, using the Key array, and
 * stores each result in StringCache so later calls for the same record return that same instance.
 * The runtime runs the static constructor before any static member is used, so the table, key and
 * cache are always in place before DecodeString reads them.
 */
namespace App.Icons
{
    using System;
    using System.Collections;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Text;
    using System.Windows.Forms;
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.EditorInput;
    using Autodesk.AutoCAD.Geometry;
    using LANTAVO.Main;

    internal partial class RebarNative
    {
        /// <summary>
        /// Eight chars held as object and cast back to char[] in DecodeString, where one of them is
        /// picked for each output char by index modulo the key's length.
        /// </summary>
        private static readonly object Key;
        /// <summary>
        /// Packed char records read by DecodeString: a mask char, a header char XORed with that
        /// mask, a char that gives the cache slot when XORed with the mask, an optional extension
        /// char, then the encoded chars stored in reverse order.
        /// </summary>
        private static readonly Array StringTable;
        /// <summary>
        /// Holds 209 slots of decoded strings, each null until its record is first decoded; the
        /// slot index comes from the record itself.
        /// </summary>
        private static readonly Array StringCache;

        // The product's own ARX/DBX entry points (TRebarARX.arx, TRebarDBX.dbx, Balon.arx,
        // Balon.dbx), done in managed code on the drawing's Donati and Balon entities and on the
        // settings those entities' module keeps.

        /// <summary>The revision (number, date, note) that new bars take.</summary>
        internal static void DntSetRevision(uint handle, long id, string revision)
        {
            // Handle and id are passed on unchanged, and the revision string is not parsed here,
            // so its layout is whatever Donati.SetNewRevision reads.
            Braviro.Rebar.Donati.SetNewRevision(handle, id, revision);
        }

        /// <summary>The revision (number, date, note) that new balloons take.</summary>
        internal static void BalSetRevision(uint handle, long id, string revision)
        {
            // Same pass-through as DntSetRevision, but for balloons, so the bars' revision and the
            // balloons' revision are set separately.
            Braviro.Rebar.Balon.SetNewRevision(handle, id, revision);
        }

        /// <summary>Every balloon of the working drawing takes the unit factors (Cmf, Uf) and recomputes its lengths.</summary>
        internal static void _balUpdateAllUnits(double first, double second)
        {
            // Only the working database is passed in, so balloons in other open drawings keep
            // their factors.
            global::Utils.ForEachEntity<Braviro.Rebar.Balon>(HostApplicationServices.WorkingDatabase, b =>
            {
                // Both factors are assigned before recalculateLen, so the recomputed lengths use
                // the new Cmf and Uf rather than the old values.
                b.Cmf = first;
                b.Uf = second;
                b.recalculateLen();
            });
        }

        /// <summary>The diameter sign format the balloons' labels use.</summary>
        internal static void setSignBalon(int sign)
        {
            // Balon.Sign is set through the type, so the value is shared by all balloons; the
            // bars' sign is a separate static set through setSign.
            Braviro.Rebar.Balon.Sign = sign;
        }

        /// <summary>
        /// Rounds the corners of the polyline whose id pointer is id with the given radius (see
        /// Utils.filletPline); false when it is no polyline or the rounding fails.
        /// </summary>
        internal static bool _filletPline(long id, double radius)
        {
            // The long is turned back into an ObjectId, and an invalid or erased id returns false
            // before any transaction is started.
            ObjectId objId = global::Utils.IdFromPointer(id);
            if (!objId.IsValid || objId.IsErased) return false;
            // The transaction is committed only on success and aborted on the failure path; the
            // using block disposes it either way.
            using (Transaction tr = objId.Database.TransactionManager.StartTransaction())
            {
                Polyline pl = tr.GetObject(objId, OpenMode.ForWrite) as Polyline;
                // round is a scratch polyline that is never added to the database, which is why
                // each exit path disposes it itself.
                Polyline round = new Polyline();
                // The as-cast yields null for any entity that is not a Polyline, and that case is
                // handled together with a failed fillet; filletPline writes its result into round
                // by reference.
                if (pl == null || !global::Utils.filletPline(pl, ref round, radius))
                {
                    round.Dispose();
                    tr.Abort();
                    return false;
                }
                // The new vertices go after the old ones, which are then taken off the front.
                int old = pl.NumberOfVertices;
                // Each new vertex keeps its bulge, so arcs made at the rounded corners survive,
                // and its start and end widths are set to 0.
                for (int i = 0; i < round.NumberOfVertices; i++) pl.AddVertexAt(old + i, round.GetPoint2dAt(i), round.GetBulgeAt(i), 0, 0);
                // Each removal at index 0 shifts the rest down. For example, with 4 old and 6 new
                // vertices the polyline holds 10 after the adds; four removals at 0 leave only the
                // 6 new ones at indices 0 to 5.
                for (int i = 0; i < old; i++) pl.RemoveVertexAt(0);
                round.Dispose();
                tr.Commit();
            }
            // Reached only after Commit, so true means the polyline stored in the database now
            // holds the rounded vertices.
            return true;
        }

        /// <summary>Rounds the corners of the bar whose id pointer is id, as _filletPline; data is not read.</summary>
        internal static unsafe bool _filletBar(long id, void* data, double radius)
        {
            // The result is exactly that of _filletPline for the same id and radius; the method is
            // unsafe only because of its pointer parameter.
            return _filletPline(id, radius);
        }

        /// <summary>
        /// Every gap bar (IsGap) of the working drawing takes as its spacing (Ara) the middle of
        /// its spacing range (AraMin to AraMax), as Utils.updGap sets it.
        /// </summary>
        internal static bool _dntRegenGap()
        {
            // The method's bool is whatever ForEachEntity returns, since the lambda itself
            // produces no result.
            return global::Utils.ForEachEntity<Braviro.Rebar.Donati>(HostApplicationServices.WorkingDatabase, d =>
            {
                // Bars with AraMax of 0 or less are skipped. For example, AraMin 150 and AraMax
                // 250 give Ara = 400 / 2 = 200.
                if (d.IsGap && d.AraMax > 0) d.Ara = (d.AraMin + d.AraMax) / 2;
            });
        }

        /// <summary>The unit factor (Cmf) that new bars take.</summary>
        internal static void setCMF(double value)
        {
            // This only sets the value for new bars and does not walk existing ones, unlike
            // _balUpdateAllUnits, which rewrites every balloon.
            Braviro.Rebar.Donati.SetNewCmf(value);
        }

        /// <summary>The diameter sign format the bars' labels use.</summary>
        internal static void setSign(int sign)
        {
            // Static and shared by all bars; the balloons use their own value, set through
            // setSignBalon.
            Braviro.Rebar.Donati.Sign = sign;
        }

        /// <summary>
        /// Instances hold no state, because every field and method of RebarNative is static.
        /// </summary>
        public RebarNative()
        {
        }

        /// <summary>
        /// Runs once, before the first use of any static member. It fills the table, the 209-slot
        /// cache and the key before DecodeString can read them, then calls
        /// fProject.RegisterResolvers.
        /// </summary>
        [SecuritySafeCritical]
        static RebarNative()
        {
            // Only DecodeString reads this table, and no code here writes to it after this
            // assignment.
            StringTable = new char[] {
                'Ნ', 'Ო', 'Ნ', 'ὂ', '銣', '銣', '銢', '쓲', '쓵', '쓰', '\uE8BB', '\uF29C', '\uE204', '\uDE88', '\uDDDA', '읝', '썷', 'ﶧ', 'ﶥ', 'ﶤ', '\uF743', '\uF473', '䁯', '䁭', '䁫', '圝', '悩', '뉦', '뉤', '뉣', '铧', '葩', '왅', '왇', '왃', '쾉', '픗', '\uF436', '\uF434', '\uF431', '퓠', '좌', '\uE535', '\uE536', '\uE53D', '쎻', '팽', '\uEFD1', '븹', '븺', '븰', '듍', '럪', '굤', '쾵', '쾶', '쾿', '\uDCE7', '\uD8D3', '\uEF70', '衫', '表', '衠', 'ꢵ', '듞', '껥', '㾅', '㾆', '㾉', 'ᤘ', 'উ', '㕡', '꺝', '꺞', '꺐', 'ꑹ', 'ꝝ', '뷀', '誇', '誄', '誉', '駊', '鷲', 'ꩂ', '跸', '跻', '跷', '괲', '녚', 'ꭶ', '\uE9D0', '\uE9D3', '\uE9C0', '콅', '\uDFC7', '\uE334', '\uD83F', '\uD83C', '\uD82E', '틈', '퇳', '쭢', '덖', '덕', '덄', 'ꀋ', 'ꐪ', '鎓', '㟁', '㟂', '㟒', '᜔', '୪', 'ᅏ', '둫', '둨', '둿', '鋪', '艹', '뺏', 'ꀍ', 'ꀎ', 'ꀘ', 'ꫲ', '꧊', '덐', '鲮', '鲦', '鲸', '낁', '\uAAFE', '멼', '蛑', '藪', '鼐', '鬾', '갟', '嵎', '嵈', '嵙', '浳', '焁', '欿', '箰', '䝋', '䑫', '\uE05F', '\uE05E', '\uE047', '梅', '鵭', '鵡', '鵴', '葙', '黀', '髯', '굚', '넢', '\uAB1C', '뮓', '蝮', '葖', '黀', '髵', '굟', 'ྮ', 'ྯ', 'ྴ', '⎈', '\uE2C1', '\uE2C0', '\uE2DA', 'ﯛ', '\uE1A9', '\uE1AB', '\uE1B5', '퇯', '춟', '᩶', 'ᨮ', 'ᩫ', '̼', '᧭', '᷃', '⩮', '㘅', 'Ⱐ', '㲦', '\u0001', 'ͼ', '᧹', '᷃', '⩺', '㝁', 'Ⱕ', '㲨', 'X', '͡', '᧷', '᷃', '⨠', '㘜', 'Ⱒ', '㲽', 'R', '̲', '᧳', '᷆', '⩴', '㘂', 'Ⱔ', '㳩', 'Đ', '͠', '᧹', '᷋', '⩲', '㘑', 'ⰲ', '㲨', '\u0001', ';', '᧽', '᷊', '⩥', '㘄', 'Ⱬ', '㲆', 's', '͂', 'ᢩ', 'ᷓ', '⩡', '㘞', 'Ⱔ', '㲍', '+', '掗', '掖', '掉', '俳', '徱', '徰', '微', '䛻', 'ᖇ', 'ᖄ', 'ᖧ', 'ሑ', '▰', '㧒', 'ꢵ', 'ꢱ', 'ꢔ', '颢', '蓇', '黺', '蹅', '戭', '戫', '戏', '旎', '利', '乪', '呢', '䓦', '砟', '⑶', '⑽', '\u2455', 'ࠞ', 'ሮ', 'ʎ', '㹓', '㵻', '⟓', '⏕', 'ᑴ', '࠵', 'ረ', 'ʼ', '\'', ' ', '\u0003', 'ޟ', '〼', 'ⱒ', '㙓', '⛫', 'ᨛ', 'ᤢ', '闝', '闟', '闸', 'ꏒ', '댃', '\u0017', '\u000E', '1', 'σ', 'ި', '〈', 'Ᵽ', '㙏', '⛜', 'ᨳ', 'ᦅ', 'Ξ', 'ߦ', 'ㅐ', 'ⱨ', '㙋', '⛜', 'ᨫ', 'ᤜ', 'Η', 'ߦ', '〈', 'Ⱳ', '㙄', '⛁', 'ᨫ', 'ᡃ', 'ϳ', 'ḋ', 'Ṏ', 'Ḭ', '᷄', 'ᦨ', '⸒', '㉴', '⤇', '㣙', 'н', '܃', '᳔', 'ᦠ', '⸜', '㉴', '⠖', '㣕', 'в', 'ٞ', 'ᶖ', 'ᦻ', '⸄', '㉾', '⡙', '㣐', 'Ѽ', 'ܛ', '᳔', 'ᦣ', '⸜', '㉦', '⠖', '㣇', 'Ы', '܀', 'ᶁ', 'ᦴ', '⸔', '㉚', '⠼', '봩', '뵦', '봁', 'Ꝅ', 'ꐣ', '뺮', '먟', '贺', '酜', '謴', '鯳', '꜐', 'ꐾ', '뺢', '몖', '赿', '酝', '譽', '鯴', 'Ꝟ', 'ꐣ', '뺲', '몟', '账', '酚', '謴', '鯸', 'ꜗ', '꒪', '뺮', '뫘', '贾', '酂', '譵', '鯺', '꜓', 'ꕼ', '뺩', '몙', '贫', '鄏', '譿', '鯿', '꜊', 'ꐬ', '뺪', '몗', '贫', '酠', '謞', 'ʡ', 'ʠ', 'ʈ', '㋣', '㷔', '㷜', '㷾', '⒙', '㹗', '㩨', 'ඊ', 'ᇲ', 'ந', 'ᬢ', '⟇', 'ἴ', 'ἳ', '\u1F1F', '㧌', 'ԭ', 'ؙ', 'Კ', 'ᢤ', '⼒', '㍡', '瑽', '瑸', '瑑', '勫', '湇', '洱', '瞳', '珠', '\uE6AA', '\uE6A2', '\uE687', '효', '쫞', '탸', '쁥', 'ﲍ', 'ﾻ', '\uE517', '\uE127', '\uF7FE', '\uF7F9', '\uF7D0', '\uF45F', '\uF067', '쟋', '\uDBBD', '솇', '턌', '\uEDEA', '枒', '枓', '枽', '凳', '麗', '餑', '麧', '닋',
                'ꣂ', '렚', '蒦', '螕', '鴜', '餥', '껑', '늢', '\uA8CB', '렝', '蒫', '螜', '鵁', '餯', '꺤', '닡', 'ꣃ', '롇', '蒡', '螂', '鴺', '餗', '꺓', '닛', '꣧', '렑', '蒑', '螋', '鴲', '餪', '꺎', '닟', '꣤', '롼', '蒺', '螥', '鴃', '餷', '꺐', '답', 'ꣂ', '렘', '蒏', '螽', '鴿', '餶', '꺛', '닟', '꣨', '롲', '蒦', '蟁', '鴲', '饳', '꺠', '닀', 'ꢓ', '롒', '蒑', '螞', '鴨', '餈', '꺉', '닡', '꣹', '렚', '蒆', '螑', '鵏', '餭', '꺤', '닄', 'ꢘ', '롋', '蒂', '蟁', '鴝', '餌', '꺨', '닶', '꣒', '롦', '蒒', '螘', '鴐', '餋', '꺙', '닇', '\uA8C7', '렙', '蒸', '螫', '鴗', '餓', '꺉', '닣', '꣘', '롛', '蒃', '蟅', '鴴', '餉', '꺷', '닸', '꣯', '렙', '蓳', '螷', '鴨', '餔', '꺨', '닲', 'ꢞ', '롒', '蒫', '螦', '鴛', '餍', '꺷', '닔', 'ꢝ', '로', '蒇', '螁', '鴠', '饾', '껊', '닺', 'ꣀ', '렐', '蓵', '螕', '鴞', '饰', '꺷', '닰', 'ꣃ', '롭', '蒯', '螕', '鴺', '餄', '꺱', '닳', '\uA8DA', '렑', '蓵', '螤', '鴊', '饵', '꺸', '늡', '\uA8DA', '렘', '蒦', '蟇', '鴜', '餇', '꺗', '닞', '꣢', '롛', '蒭', '螰', '鴫', '餍', '꺣', '닔', '꣡', '롧', '蒊', '螢', '鵒', '餒', '꺨', '닟', '꣺', '렙', '蒹', '螼', '鴩', '館', '껗', '닞', 'ꢙ', '롼', '蒂', '螢', '鴻', '餍', '꺴', '닜', 'ꢛ', '렞', '蓶', '螿', '鴁', '饲', '꺴', '닺', '꣺', '롞', '蒪', '螟', '鴐', '餫', '껕', '닃', 'ꣂ', '롩', '蓲', '螿', '鵖', '餭', '꺻', '닚', '꣫', '롟', '蓶', '螽', '鴍', '餱', '꺫', '늤', '\uA8DA', '롬', '蒘', '螢', '鴡', '餲', '꺍', '닻', '꣰', '롰', '蒲', '蟃', '鵖', '餡', '꺫', '닰', '꣺', '롸', '蒡', '蟆', '鴌', '餥', '꺤', '늨', '꣣', '렛', '蒳', '螲', '鴪', '餼', '꺨', '늠', 'ꣲ', '롆', '蒦', '螂', '鵈', '餡', '꺆', '늤', '꣤', '롍', '蒳', '螟', '鴽', '饶', '꺖', '닾', 'ꣁ', '롚', '蒱', '螧', '鴰', '餜', '꺉', '닸', '\uA8CC', '롪', '蓰', '螔', '鴗', '饩', '꺑', '닸', 'ꣂ', '롍', '蒍', '螸', '鴸', '餕', '꺛', '닃', '\uA8DD', '롒', '蒄', '螖', '鴌', '饵', '꺸', '늩', '꣬', '렜', '蓳', '螑', '鵎', '餃', '꺏', '닆', '\uA8CD', '롣', '蒙', '螲', '鴣', '餼', '꺰', '닀', 'ꢁ', '롛', '蒅', '螚', '鴝', '餜', '꺲', '단', 'ꣽ', '롿', '蒴', '螺', '鴵', '餏', '꺇', '닖', '\uA8C8', '렝', '蓫', '螉', '鵖', '餎', '꺥', '닂', 'ꢁ', '렛', '蒸', '螞', '鴭', '餫', '꺥', '닜', 'ꣁ', '렑', '蓶', '螶', '鴾', '養', '꺻', '닦', 'ꢘ', '롙', '蒫', '螝', '鴓', '養', '꺯', '닞', '꣙', '렘', '蓷', '螀', '鴪', '饶', '꺀', '닫', 'ꣿ', '롇', '蒳', '螣', '鴒', '餥', '꺴', '닝', 'ꢝ', '례', '蒒', '螹', '鴸', '餟', '꺧', '닆', '꣓', '렐', '蒣', '螇', '鴔', '餉', '꺈', '닐', 'ꣁ', '롤', '蒆', '螰', '鵈', '館', '꺷', '닇', '꣸', '렜', '蒺', '螫', '鴞', '饴', '꺛', '닾', '\uA8C6', '롹', '蒓', '螚', '鴐', '餔', '꺅', '늦', '꣫', '렐', '蒙', '螝', '鴳', '饲', '꺶', '닠', '꣣', '례', '蓰', '螵', '鴔', '餐', '꺍', '닥', 'ꣂ', '롑', '蒁', '螤', '鴯', '餐', '꺥', '단', '꣩', '렙', '蒎', '螥', '鴸', '餷', '꺌', '닂', 'ꢘ', '롯', '蒦', '螼', '鴠', '餣', '껊', '닁', 'ꣂ', '롥', '蒦', '螠', '鵁', '餍', '꺖', '닖', 'ꣅ', '로', '蒈', '螑', '鴷', '餿', '꺣', '닕', '꣧', '록', '蒱', '螧', '鴍', '饴', '꺭', '닗', 'ꣻ', '롐', '蓰', '螄', '鴽', '餓', '껔', '다', 'ꣽ', '렞', '蒡', '螖', '鴔', '餋', '꺧', '닅', 'ꣲ', '롲', '蓹', '螜', '鴨', '餠', '껖', '닡', '꣬', '롇', '蒯', '螸', '鴁', '饳', '꺐', '닐', '꣰', '롮', '蒘', '螞', '鴘', '餼', '껊', '늣', 'ꣃ', '롧', '蒗', '蟀', '鴕', '餤', '꺗', '닞', '꣄', '롣', '蒢', '螷', '鴔', '餼', '꺋', '닅', 'ꣾ', '롟', '蒣', '螔', '鴐', '餷', '꺀', '닣', '꣐', '롸', '蒍', '螛', '鴑', '饵', '꺌', '능', '\uA8DE', '롒', '蒑', '螄', '鴉', '餧', '꺃', '닋', 'ꢙ', '롆', '蒥', '螢', '鴘', '餳', '꺧', '닅', '꣯', '롯', '蒂', '螐', '鴸', '饷', '꺲', '닋', 'ꣲ', '로', '蒰', '蟃', '鴰', '餅', '꺦', '닾', '\uA8C7', '롌', '蒣', '蟂', '鴗', '餧', '꺛', '닧', 'ꢁ', '롍', '蓱', '蟋', '鴶', '餌', '꺦', '닰', 'ꢘ', '롂', '蓹', '螢', '鴰', '餢', '꺗', '닷', '꣣', '롇', '蒶', '螷', '鵉', '餑', '꺩', '닡', 'ꣽ', '렐', '蒃', '螉', '鴯', '餤', '꺃', '닶', 'ꣾ', '롏', '蓫', '蟋', '鵒', '餄', '꺈', '당', '꣯', '렝', '蒷', '螡', '鴋', '餇', '꺙', '늤', '꣩', '롺', '蒃', '螀', '鵉', '餌', '꺦', '단', '\uA8C8', '롆', '蒶', '螘', '鴫', '餓', '꺑', '늦', '꣤', '롮', '蒰', '螷', '鴠', '餷', '꺉', '닄', '꣧', '롲', '蒡', '螅', '鴶', '饩', '껊', '닆', '꣰', '롦', '蓹', '螞', '鴴', '饱', '껒', '닂', '\uA8CD', '롁', '蓶', '螪', '鴻', '餈', '꺐', '닙', '\uA8DD', '롧', '蒂', '螻', '鴘', '餧', '껊', '닗', 'ꣳ', '롾', '蒇', '螑', '鴸', '饭', '꺱', '닃', '꣩', '렟', '蒩', '螫', '鴳', '餣', '껎', '닀', 'ꣀ', '렝', '蒓', '螹', '鴁', '餴', '꺠', '닩', '\uA8DD', '롾', '蓳', '螠', '鴻', '餡', '꺪', '닄', '꣐', '롻', '蒤', '螧', '鴻', '餿', '꺄', '닷', 'ꢝ', '롟', '蒰', '螒', '鴰', '餐', '껐', '닢', 'ꣿ', '롩', '蒱', '蟆', '鴖', '餎', '꺓', '닉', 'ꣂ', '렜', '蒇', '螻', '鴪', '餃', '껒', '닖', '\uA8C8', '롼', '蒚', '蟋', '鴕', '餔', '꺸', '닕', 'ꢓ', '롲', '蒡', '螪', '鴐', '饷', '꺹', '니', 'ꣁ', '렛', '蒐', '蟄', '鵏', '饩', '꺄', '닸', '꣭', '롟', '蒪', '螴', '鴀', '餟', '꺒', '늨', '꣣', '롚', '蒲', '螗', '鵊', '餖', '꺣', '닃', '꣙', '롞', '蓯', '螼', '鴛', '餎', '꺎', '닐', 'ꢟ', '롸', '蒚', '蟋', '鴉', '餜', '꺶', '닻', '\uA8CC', '롯', '蒡', '螦', '鴮', '餫', '꺸', '닚', '꣮', '롰', '蒨', '蟜', '鴣', '餮', '꺴', '닧', '\uA8DD', '롪', '蒴', '螠', '鴺', '餞', '께', '늤', 'ꢚ', '롛', '蒱', '螷', '鴺', '餵', '꺇', '늠', 'ꢞ', '렜', '蓴', '螽', '鴎', '餡', '꺦', '닀', '꣏', '렇', '蒫', '螗', '鴲', '餰', '꺂', '닲', '꣢', '롰', '蒫', '螇', '鴠', '饴', '꺀', '닂', '꣯', '렘', '蓸', '螲', '鴃', '饰', '꺯', '늺', '꣥', '롸', '蒂', '螅', '鴬', '饲', '꺍', '닩', 'ꣀ', '렟', '蒡', '螣', '鴑', '餈', '꺉', '닂', 'ꣾ', '롧', '蒯', '螖', '鴃', '饩', '꺖', '닩', 'ꣁ', '롾', '蓱', '螐', '鴾', '餷', '꺕', '닀', 'ꣅ', '렑', '蒎', '螀', '鴕', '餁', '꺎', '닺', '\uA8C9', '렛', '蒨', '螕', '鴪', '餱', '꺒', '닉', '\uA8DF', '롧', '蒳', '螣', '鴩', '餎', '꺛', '닚', 'ꣾ', '롄', '蒑', '螘', '鴺', '饲', '꺨', '늩', '꣯', '렜', '蒯', '螆', '鴎', '餡', '꺛', '다', 'ꣳ', '롬', '蒉', '螄', '鵀',
                '澣', '溦', '澒', '䏘', '妯', '䥧', '痎', '皦', '氹', '栓', '徝', '䎯', '妔', '䤲', '疎', '皮', '氣', '栛', '徱', '䏀', '妾', '䥰', '疛', '皵', '氹', '栜', '徺', '䏎', '妾', '䠭', '疎', '矶', '氣', '楃', '御', '䏋', '姿', '䥰', '瓫', '皦', '氯', '桒', '御', '䏀', '姰', '䥮', '疑', '皳', '氣', '栻', '忟', '䎄', '墯', '䥸', '疘', '皦', '氦', '桒', '徯', '䊔', '姰', '䠭', '疟', '皬', '氬', '栚', '念', '䏈', '墯', '䥲', '疕', '皫', '氡', '标', '徾', '䎅', '姣', '䤬', '疏', '盧', '沪', '栛', '徧', '䏄', '姶', '䤼', '疙', '皲', '氿', '标', '御', '䏊', '妾', '䥩', '疖', '盍', '汭', '栜', '徰', '䏁', '姰', '䥵', '瓫', '皮', '氩', '栗', '徸', '䏀', '姲', '䥵', '疐', '皢', '汭', '栞', '徺', '䏗', '姪', '䥲', '疛', '皬', '汭', '栈', '廤', '䏋', '姿', '䥥', '疇', '皨', '氩', '桒', '徦', '䏋', '姿', '䥯', '疝', '皋', '䵽', '䵻', '䵏', '絶', '慊', '笻', '殿', '圚', '呢', '炋', '烏', '炸', '岬', '䞇', '噐', '檽', '概', '猄', '眴', '䇌', '峡', '䛗', '嘔', '檯', '榁', '猄', '眩', '䂔', '峡', '䚖', '噚', '檹', '榋', '猋', '眳', '䂏', '峨', '䙊', '噎', '樠', '槏', '猐', '眹', '䂈', '峣', '䛃', '噧', '櫖', '腄', '脇', '腰', 'ꟕ', '魦', '顄', '苄', '蛠', '녙', '괭', '띙', 'Ꞟ', '魿', '顉', '芊', '螤', '녀', '괣', '똦', 'Ꞛ', '魱', '頀', '苐', '螤', '녜', '괣', '뜀', 'ꞈ', '魼', '顄', '芊', '蛦', '녜', '괣', '뜊', 'Ꞓ', '魟', '頪', '꒘', 'ꒈ', '꒭', '铞', '裓', '鋏', '艪', '뺷', '붹', 'ꜝ', 'ꌇ', '钇', '裮', '鋠', '艃', '뻻', '붩', '꜠', 'ꌘ', '供', '侘', '侭', '秪', '楨', '喈', '粍', '糉', '粺', '娜', '暮', '斊', '缆', '笶', '䲙', '僤', '䪐', '婠', '暛', '斫', '缦', '笎', '䲯', '傫', '䫄', '婗', '暶', '斅', '缊', '笺', '䳛', '僿', '䫟', '婜', '暴', '斈', '缀', '筼', '䳁', '價', '䫟', '婀', '暨', '斬', '罩', '\uF5F4', '\uF5F6', '\uF5CC', '\uF62A', '\uF21C', '枤', '枠', '枝', '怼', '垈', '䯣', '净', 'ᵉ', 'ᵍ', 'ᵳ', '\u2D7A', 'ㄛ', '⬻', '㮸', 'ꌀ', 'ꍉ', 'ꌻ', '레', '먍', 'ꂃ', '꒽', '錟', '轴', '镔', '藘', '륷', '묻', 'ꇟ', '꒽', '錘', '轧', '镄', '薟', '뤶', '먀', 'ꃎ', '꒰', '錏', '輦', '镖', '藖', '뤤', '먏', 'ꂋ', 'ꓱ', '錄', '轣', '镑', '藍', '뤲', '뭻', 'ꂋ', '꒵', '鍖', '踷', '镇', '藞', '뤕', 'ꊹ', 'ꊽ', 'ꊅ', '믭', 'ꅧ', 'ꕆ', '鋿', '\uE383', '\uE382', '\uE3BE', '쿇', 'ኍ', '\u1289', 'ኳ', 'ⓑ', '㑆', 'ࢻ', '\u0BA1', '쪿', '쪬', '쪀', '탒', '펵', '줸', '촜', '窱', '\uE6CD', 'ﳱ', '\uECF6', '킏', '폻', '줤', '챱', '謁', '\uE6D5', 'ﳬ', '\uEC75', '킒', '펎', '쥛', '媣', '媷', '嫣', '䏩', '夿', '崗', '檡', '盖', '汨', '类', '䃔', '䎮', '夣', '崛', '檸', '盖', '泷', '簼', '䂆', '䎮', '夠', '崗', '檑', '瀄', '瀏', '灅', '瞼', '䀂', '屫', '䙍', '嚛', '樧', '椅', '玁', '瞼', '䀆', '屇', '狤', '狦', '犦', '呩', '䓿', '雏', '雍', '隌', '鼜', '薅', '䱰', '䱲', '䰴', '沥', '烛', '昑', '昖', '晔', '斓', '憁', '噇', '䩾', '偂', '䃋', '簟', '跒', '跘', '趔', 'ꆭ', '뮀', '\uAB0F', '鞥', '铛', '蹝', '詯', '뷔', 'ꆻ', '뮻', '右', '叱', '厴', '変', '娿', '\uD828', '\uD82A', '\uD860', '콊', '\uF8F6', '镌', '镏', '锅', '륶', 'ꍍ', '돏', '窗', '窑', '竝', '䪊', '垠', '䳆', '屉', '悲', '掲', '뇊', '뇈', '놁', '蟕', '묰', '戺', '戸', '扶', '煷', '畏', '絻', '絴', '紶', '杅', '摭', '绰', '竆', '䵤', '儚', '䬪', '宭', '杮', '搿', '继', '竃', '䵠', '儘', '䬂', '\uE8D0', '\uE8D2', '\uE89E', 'ﾡ', '젅', '領', '例', '炙', '\uDF43', 'ꕭ', 'ꕯ', 'ꔽ', '똦', '눘', 'ꠚ', 'ꠈ', 'ꡋ', '葹', '鹀', '軄', '눠', '넷', 'ꮐ', '꾥', '頙', '葳', '鹕', '軂', '눦', '넝', 'ꮕ', '꾉', '顂', '钼', '躔', '䐪', '䐨', '䑸', '仕', '䷽', '爆', '爔', '牕', '疲', '䈗', '幡', '䑖', '哰', '栵', '欌', '熝', '疸', '䈂', '幧', '䑐', '哚', '栰', '欠', '燆', '敺', '勃', '쳸', '쳺', '첬', '\uEA76', '\uFAF4', '\uF30B', '\uF319', '\uF35E', '\uEA0A', '\uF082', '\uF4BB', '쌐', '\uDF44', '앒', '헚', '\uE929', '\uEA00', '\uF097', '\uF4BD', '쌖', '\uDF6E', '앗', '헶', '\uE972', '頋', '\uE056', '\uDE6B', '\uDE69', '\uDE3D', 'ﺾ', '\uE2DE', '烮', '烼', '点', '嘴', '櫞', '槫', '獭', '睶', '䃼', '岆', '䚦', '嘾', '櫋', '槭', '獫', '睜', '䃹', '岪', '䛽', '䛭', '稊', '多', '夘', '奂', '䩑', '乼', '\uE59F', '\uE59D', '\uE5C6', '\uD931', '쌁', '⺁', '⺄', '⻛', 'ʾ', 'ᢌ', 'ࠐ', '㓢', '㟙', '颁', '频', '飚', '鮓', '鼽', 'ꠋ', '듵', '김', '빍', '苶', '膊', '鬝', '鼀', '꧆', '듳', '껝', '빐', '芹', '膡', '碕', '碔', '磉', '帟', '崕', '崔', '嵈', '乇', '筐', '筒', '笎', '䟳', '巈', '\uD9A4', '\uD9A6', '\uD9FB', '퍞', '큥', '\uF013', '\uF011', '\uF073', '\uE76A', '타', '猓', '猞', '獲', '琾', '䌈', '忩', '䕜', '啐', '椷', '橗', '炗', '璣', '䌗', '彡', '䕋', '嗡', '쒐', '쒂', '쓲', '\uF251', '\uE242', '\uDE3B', '\uDD86', '잂', '쌲', '\uF4C6', '\uE8F7', '\uF2C0', '\uE24E', '\uDEAB', '\uDCAB', '윟', '쌣', '\uF4C6', '\uE8FD', '\uF2C1', '\uE31F', 'ѹ', 'ѻ', 'К', 'ම', '\u1737', '珆', '珈', '玢', '梠', '櫑', '灉', '瑥', '䏑', '徭', '䖎', '唗', '榱', '櫖', '灁', '瑻', '䏙', '律', '愰', '愷', '慕', '噒', '䝳', '笉', '碨', '抬', '昗', '儁', 'ᬣ', 'ᬤ', 'ᭅ', '⭼', '㝘', '\u2D2E', '㷧', 'Ŝ', 'ɧ', 'ᢎ', '㢆', '㢈', '㣡', '㽫', '࣐', 'ᓲ', '໒', 'ṍ', '⎎', '↋', '㩷', '㼲', '\u0894', 'ᒠ', '\u0E5C', 'Ṝ', '⊂', '\uE1D0', '\uE1D7', '\uE1B8', '\uF89D', '\uE243', '\uE631', '퇝', '췾', 'ퟍ', '율', '麗', '吏', '李', '\uE3FE', '\uE096', '輻', '︴', '즟', '헢', '쿚', '\uDF17', '\uE2EE', '\uE080', '嗀', '︫', '즟', '헨', '쾕', '\uDF1E', '\uE3A2', '\uE0DC', '精', 'ﹱ', '짞', '헠', '쿔', '\uDF53', '\uE3B1', '\uE099', '﨟', '︶', '즜', '햮', '쿘', '\uDFCB', '\uE3B4', '\uE010', '宅', 'ﹹ', '즗', '헥', '쿜', '\uDF4D', '\uE3B6', '\uE08A', '渚', '︫', '즛', '풑', '쿐', '\uDF53', '\uE3FF', '\uE098', '﨏', '︻', '즟', '헝',
                '顡', '飸', '頋', '꠶', '됕', '꽭', '뺺', '茇', '腩', '鯮', '鿝', '\uA87B', '됆', '긷', '뻾', '艓', '腡', '鯡', '鿙', '꣰', '됎', '깼', '뿯', '艄', '腤', '鯣', '鿂', 'ꤦ', '됉', '꽭', '뺭', '舖', '脬', '鯲', '龂', 'ꡬ', '둏', '깼', '뺪', '艅', '臹', '鮯', '鿕', 'ꡡ', '둇', '깵', '뺣', '與', '腾', '鮧', '龐', 'ꡣ', '됋', '긽', '뻾', '艏', '腪', '鯭', '龐', '\uA879', '됂', '긷', '뾁', '艟', '耚', '鯪', '鿔', 'ꠝ', '둋', '깵', '뺣', '舆', '腾', '鮧', '龐', 'ꡢ', '됞', '긳', '뺼', '舖', '腨', '魳', '鿛', '꣫', '됅', '깼', '뺷', '艝', '腬', '鯵', '鿙', 'ꡑ', '\uEBF7', '\uEBF5', '\uEB9C', '\uDDEC', '\uE100', '⨁', '⨃', '⩭', '㥌', '㵰', '鷏', '鷆', '鶢', 'ꮂ', '묙', '蟌', '蓙', '鹈', '驳', '규', '농', 'ꮔ', 'ᩔ', 'ᩅ', 'ᨺ', '᧓', 'ᷨ', '⩋', '㚵', 'Ⰼ', '㲸', '#', '͙', '\u19CA', 'ᷬ', '⩶', '㙲', 'Ⱋ', '㲂', 'n', '͕', '᧾', '硹', '硳', '砖', '名', '両', '庪', '扅', '慴', '篻', '翄', '䡪', '吅', '互', '结', '绋', '纣', '絇', '祫', '乂', '勵', '䢀', '奝', '旛', '暆', '紝', '祣', '仜', '労', '䢚', '堇', '擫', '柙', '紝', '祬', '什', '効', '䢇', '墋', '擡', '柤', '⎓', '⎗', '⏢', '\u243F', 'Ꮥ', '\u0FEE', 'ᔬ', 'ﶒ', 'ﶟ', '\uFDE0', '猪', '춶', '톹', '쯣', '\uDB6F', '\uE791', '\uE4A2', '︹', '﨎', '췉', '퇘', '쯮', '\uDB79', '爵', '摒', '\uFAED', '\uDC5C', '\uE0F9', '\uE381', '縷', 'ﵵ', '쪁', '훨', '쳊', '\uDC55', '\uE0E9', '\uE393', '滑', 'ﴮ', '쪆', '훷', '쳧', '\uDC2B', '齙', '鿗', '鼭', 'ꥅ', '릊', '蕧', '蜢', '鳒', '飬', '꼏', '댱', 'ꤑ', '릁', '蕷', '虈', '鲗', '飭', '꽁', '댶', 'ꤖ', '릃', '萑', '虘', '鳓', '風', '꼆', '댢', '\uA954', '릝', '蔦', '蘝', '鳇', '飩', '꿈', '덿', 'ꤊ', '릇', '蕠', '虜', '鳛', '飸', '꽀', '댫', 'ꥄ', '맊', '蕧', '虏', '鳒', '馗', '꽊', '댻', 'ꥄ', '릖', '蕯', '蛚', '鲗', '飡', '꽄', '댺', '꤀', '릈', '蕧', '虉', '鳒', '飣', '꽆', '댫', '꤁', '맆', '蕴', '虒', '鳇', '風', '꽁', '댺', '꤈', '릏', '藩', '虘', '鳤', '颂', 'ꂅ', 'ꂉ', 'ꃰ', '虓', '몶', '름', 'ꌏ', 'ꜵ', '郓', '賱', '雑', '虗', '몷', '릥', 'ꍡ', 'ﷆ', '﷈', 'ﶰ', '쿋', '\uDF3B', '\uE3AC', '\uE097', '﨔', '︢', '즋', '햍', '쯛', '\uDF49', '\uE3AB', '\uE0E2', '礼', '\uFE0B', '林', '枘', '柠', '发', '俐', '嗫', '䔘', '移', '竉', '摙', '摶', '厡', '俒', '嗨', '䔘', '秼', '窳', '恩', '醘', '醊', '釠', '뜑', '诿', '裌', '鉄', '除', 'ꇚ', '붪', 'Ꞑ', '뜕', '诺', '補', '鉖', '鉩', 'ꇎ', '림', 'ꎄ', '댹', '远', 'Ƿ', 'ǲ', 'Ǝ', '⍶', 'ᾓ', 'Ჭ', 'ٛ', 'Ⱦ', '㶵', '㶤', '㷏', '㹝', '৶', 'ᖈ', 'ྸ', 'Ὀ', '⏗', '⃥', '㹻', '㸨', 'ঁ', 'ᗲ', 'ྶ', 'ἶ', '⏜', '⃥', '㩮', '㹶', '曐', '曕', '暫', '收', '办', '们', '咬', '䑂', '㞑', '㞛', '㟭', 'ǋ', 'ᅅ', 'ⷦ', '⺈', '㑏', 'の', 'ߗ', 'ᮭ', 'Ɯ', 'ᅕ', '\uF54F', '\uF545', '\uF532', '\uEC4E', '\uF6D3', '\uF2EA', '앜', '\uD924', '쌛', '펄', '\uEF76', '\uEC4A', '\uF6F2', '\uDB5D', '\uDB54', '\uDB23', '\uF73E', '\uED12', 'ﶖ', '셯', '쉔', '\uD8DA', '\uDCE0', '\uEB42', '\uF716', '笓', '笖', '筬', '坰', '䵜', '巘', '愡', '戺', '᧼', '᧺', '\u197C', '⧧', '㖟', '⾵', '㼰', 'ς', 'Ë', 'ꃱ', 'ꃻ', 'ꁰ', '蘧', '뫎', '맼', 'ꍭ', 'ꝁ', '郓', '賙', '隺', '蘫', '뫴', '솶', '솵', '섴', '\uD8AF', '쉨', '옜', '\uEF25', '\uEF26', '\uEFA6', '\uE896', '\uDF16', '썆', '룩', '룠', '롭', '鹧', 'ꊞ', 'ꇦ', '뭨', '뼘', '裴', '闞', '踳', '鸗', '\uE457', '\uE454', '\uE4D2', '﵀', '\uE7CC', '\uE3D4', '藮', '蔯', '蕨', '꧗', '뎩', 'ꌸ', '鿗', '鳣', '虳', '艖', '뗵', '꧈', '뎡', 'ꌴ', '鿍', '鳹', '虩', '舟', '뗳', 'ꦍ', '뎾', 'ꌥ', '鿜', '鲪', '虭', '艞', '뗮', 'ꦍ', '뎗', 'ꍱ', '龗', '鳡', '虥', '艜', '뗽', 'ꦄ', '뎺', 'ꌣ', '鿐', '鳾', '蝟', '艖', '뒇', 'ꦍ', '뎷', 'ꍛ', '鿜', '鳦', '虩', '舟', '뗪', 'ꦉ', '뎿', 'ꌣ', '鿘', '鳳', '虡', '舟', '뗱', 'ꦃ', '뎲', 'ꌵ', '鿃', '鶻', '虮', '艞', '뗡', 'ꦛ', '뎼', 'ꌵ', '龙', '鳦', '虩', '艋', '뗫', '꧈', '뎩', 'ꉠ', '鿗', '鶻', '虲', '艞', '뗴', 'ꦚ', '뎲', 'ꌨ', '鿘', '鲪', '虥', '艕', '뗷', 'ꦚ', '뎣', 'ꍱ', '鿍', '鳿', '虣', '艉', '뗽', 'ꦥ', '䐽', '䐾', '䒺', '爾', '今', '䷼', '賷', '賴', '豿', '蔶', '龥', '鮃', '\u0BA5', '\u0B65', 'ବ', '㶶', '\u2D74', 'ᆛ', 'ኸ', '\u082E', 'ఙ', '㮶', '⟏', '㷬', '⵿', 'ᆀ', 'አ', 'औ', 'ఝ', '㯳', '⟖', '㷶', 'ⵯ', 'ᆁ', 'ኴ', '\u083F', 'ఁ', '㮸', '➃', '㷴', '\u2D75', 'ᆀ', 'ኵ', 'ࠥ', 'ఛ', '㮸', '➃', '㷱', '\u2D71', 'ᆓ', 'እ', 'ࠥ', 'క', '㮪', '➃', '㷢', 'Ⱛ', 'ᆜ', 'አ', '࠸', 'ఆ', '㮼', '⟚', '㷱', '\u2D77', 'ᆗ', 'ኵ', '࠸', 'ఝ', '㯳', '⟈', '㷹', '\u2D77', 'ᆜ', 'አ', 'ࠧ', 'ఘ', '㮦', '⟈', '㶸', '\u2D73', 'ᆟ', 'ኤ', '\u083F', 'ఇ', '㮺', '⟐', '㶸', 'ⵯ', 'ᆰ', 'ዋ', 'ࡆ', 'ౚ', '㮦', '⟚', '㷷', '\u2D78', 'ᇒ', 'ኤ', '࠲', 'చ', '㬥', '⟄', '㶸', '⵿', 'ᆆ', 'ኤ', 'ࠠ', 'ఆ', '㮺', '⟥', '逵', '逶', '邿', '髑', '駹', '荸', '퍮', '퍡', '폥', '\uE53A', '\uF5B3', '쥐', '쩡', '탡', '퓫', '\uE338', '＆', '\uE53C', '\uF5A8', '쥃', '쩣', '탶', '퓚', '\uE34A', '媪', '媥', '娦', '檵', '盞', '泲', '籹', '䀁', '䌩', '夨', '嶍', '櫼', '盉', '泮', '籼', '䂏', '䎺', '夁', '\uF272', '\uF279', '\uF2FF', '앾', '풽', '\uE844', '\uEBF1', '\uF1BC', '\uF5C6', '쉽', '\uDE1D', '쐽', '풹', '\uE860', '䛭', '䛾', '䙣', '峓', '忺', '䕦', '䅈', '盨', '檂', '炼', '恲', '峈', '忬', '䐜', '䅙', '盿', '櫋', '炤', '总', '峘', '忨', '䕐', '뭊', '뭁', '믅', '룖', '볾', '訣', '霩', '贓', '鷕', 'ꅶ', 'ꋒ', '롃', '뱧', '護', '쭌', '쭏', '쯜', '\uEB9A', '\uF7E9', '\uEDD2', '똇', '똄', '뚖', '邆', '耛', '볳', '\u19AF', 'ᦣ', '\u193D', '㸡', 'Ξ', 'Ǻ', 'ᨯ', '\u1F4F', '⦪', '㖉', '⿼', '㽿', 'Ό', '®', 'ᨃ', '唂', '唁', '喑', '峕', '䙟', '䉰', '徂', '征', '弖', '䣷', '罜', '挧', '肱', '育', '耤', '밄', '꘩', '뚫', '㩌', '㩏', '㫚', 'ౖ', 'ゾ', '㎍', '侎', '侍', '伙', '䙇', '峅', '壺', '界', '畏', '痔', '戮', '喙', '䧯', '峺', '峹', '屣', '恔', '穤', '櫠', '狠', '狯', '牺', '畘', '䋤', '広', '䒱', '吭', '棞', '毩', '煫', '畕', '䊶', '広', '䒹', '吩', '桁', '毃', '燐', '燓', '煋', '䵡', '坎', '䟊', '⍼', '⍦', '⏠', '㤂', '㩱', '\u20FE', 'Ⓢ', '፳', '༔', 'ᖷ', '֤', '㤄', '㩢', '\u206E', 'Ⓣ', 'ጢ', 'ཚ', 'ᔳ', '֦', '㥇', '㩪', '\u20FB', 'Ⓚ', '፯', '༞', 'ᕡ', 'ַ', '㥘', '㫄',
                '둒', '둑', '듏', 'ꜘ', 'ꌰ', '钇', 'ö', 'ã', 'h', 'ͱ', 'ݔ', 'ュ', 'Ⲅ', '㚸', '☠', 'ᫍ', 'ᦲ', 'ȩ', 'ݕ', 'メ', 'Ⲝ', '㚲', '☦', '᫃', 'ᦲ', 'ͽ', '݊', 'ン', 'ⲕ', '㚀', '\uEC7F', '\uEC7C', '\uECE0', '첤', '탊', '쫡', 'Ḭ', 'ḯ', 'Ẍ', '㢭', '⠠', 'ᓘ', 'ᵎ', 'ᵍ', 'ᷯ', 'ឪ', 'ᒏ', 'ฃ', '퇼', '퇿', '텞', '슱', '욈', '\uF129', '褏', '褌', '覬', '\uA9DC', '떡', '꾗', '\uDC18', '\uDC1B', '\uDCBC', '歹', '\uEA0F', '훪', '⬭', '⬮', '⮈', '⇗', '⋡', '㡦', '뾎', '뾍', '뼨', '곅', '꣯', '齝', '驻', '驸', '髜', '목', 'ꛍ', '볣', '鶣', '鶠', '鴋', '묽', 'ꮯ', '靗', '륕', '륖', '맼', '뎱', '낂', 'ꨞ', '涧', '涤', '洍', '绪', '竅', '䵴', '鎴', '鎷', '錟', '덯', '꼁', '딬', 'ၑ', 'ၔ', 'ჽ', '⁞', '㰶', '☘', '㚏', '\u0A5F', '⩘', '⩛', '⫵', '᱕', '\u0CD2', '〾', '೭', '೮', 'ృ', '؆', 'Ԭ', 'ᾠ', '鼤', '鼧', '龋', '豹', '衖', '뿱', '묈', '묚', '뮸', '阿', '赌', '鷖', 'ꄯ', 'ꉌ', '뢕', '벸', '謎', '霮', '豪', '鷞', 'ꄫ', 'ꈅ', '뢄', '볹', '謊', '靽', '跩', '艪', '艿', '苛', '꽝', '됮', '꒴', '額', '鬮', '臷', '藚', '뉬', '까', '땦', '꒻', '顜', '魬', '臥', '藏', '눼', '글', '됲', '꒸', '願', '魚', '鮂', '鮈', '鬰', '膰', '芋', '頉', '鰿', 'ꮀ', '럡', '귔', '뵔', '膡', '芣', '膉', '膓', '脺', '蘱', '냠', '귦', '럘', 'ꝝ', '鮻', '颞', '舌', '蚤', '놆', '궯', '뚅', 'Ꝍ', '鮿', '颔', '艇', '蘱', '높', '근', '럝', '꜖', '鮰', '颂', '舋', '蘷', '놴', '\uDBA1', '\uDBA2', '\uDB15', '\uE704', 'ﴸ', '\uEDBB', '虛', '虓', '蛮', '藀', '臡', '뙂', 'ꩽ', '낚', 'ꀃ', '鱠', '鿩', 'ᮒ', 'ᮑ', 'ᬤ', '㭀', '✰', '㴊', '饉', '饞', '駾', '髕', '黽', 'ꥋ', '딼', '꾂', '뾑', '茾', '脜', '髉', '龩', 'ꥍ', '딮', '꼘', '뻇', '荤', '职', '髞', '麸', 'ꥒ', '떳', '꼟', '뼊', '荜', '暦', '暥', '昞', '䙽', '娅', '䀸', '爩', '爽', '犐', '幕', '䑵', '哯', '桞', '欤', '熩', '疑', '䈭', '幊', '䑸', '哻', '栗', '款', '熮', '痘', '䈭', '幆', '䑹', '哳', '栺', '秙', '秚', '祣', '俕', '猹', '瀘', '寰', '寳', '孋', '刱', '䢩', '䲄', '煷', '煱', '燋', '歊', '桲', '狭', '盈', '䅮', '崼', 'ᐟ', 'ᐜ', 'ᒢ', 'ݙ', '\u0379', '㓌', '\u20C2', '\u20C5', '⁼', '㫾', '㢗', '⍀', '❸', 'ᆅ', 'ణ', 'ᚾ', '\uD8A4', '\uD8A7', '\uD81B', '쯯', '쿘', '\uF877', 'ર', 'શ', 'ੰ', 'Ꭷ', 'फ', 'ഘ', '㪢', '⛗', '㳟', 'ꎴ', 'ꎤ', 'ꍵ', '闠', '蕹', '릆', '몼', 'ꀱ', 'ꐀ', '錥', '连', '镟', '蔫', '릏', '몿', 'ꀸ', 'ꐈ', '鎧', '迡', '땃', '땀', '떁', '뾣', '벊', 'ꘈ', '㵝', '㵇', '㶞', '㫥', 'ఴ', 'ᄲ', 'ଌ', 'ᮉ', '❯', '⑊', '㻘', '㩰', '\u0D52', 'ᅻ', 'ੑ', 'ᮘ', '❫', '⑀', '㺓', '㫹', '\u0D52', 'ᄴ', 'ଂ', 'ᯂ', '❯', '⑀', '㻝', '㩺', '൬', '⁷', '\u2063', '₳', 'ၨ', '൮', 'ᘯ', 'د', '㩌', '㧥', '⎹', '⟓', 'ၯ', 'ఞ', 'ᘦ', 'ک', '㩂', '㤳', '⏳', '⟇', 'ၳ', 'అ', 'ᘯ', 'څ', '뷝', '뷞', '봘', '魍', '诂', '뜯', '\uDF30', '\uDF3D', '\uDFF6', '\uE964', '梨', '씎', '옦', '\uDCB7', '\uD883', '\uEF66', '\uF207', '\uE979', '燐', '씉', '옻', '\uDC9A', 'ꀟ', 'ꀏ', 'ꃘ', 'ꞯ', '逅', '豫', '霓', '蛆', '뭹', '뤨', 'ꏑ', '\uA6FF', '逛', '豸', '陎', '蛒', '먩', '뤂', 'ꎰ', '\uF677', '\uF67B', '\uF6BF', '왨', '\uDA1C', '쀣', '킺', '\uEC49', '\uEF71', '\uF5B9', '\uF1CB', '왨', '\uDA0B', '쀣', '퀏', '缳', '缰', '翺', '妹', '䤤', '症', '띞', '띚', '랔', '釐', '굴', '긊', '듋', 'ꘫ', 'ꙥ', 'ꛠ', '逷', '胸', '박', '빐', 'ꖠ', 'ꆞ', '陽', '詃', '遣', '胳', '밅', '뼺', 'ꗥ', 'ꆔ', '阴', '諊', '避', '肴', '밑', '뼪', 'ꖩ', 'ꂥ', '阴', '訍', '遣', '胶', '뱜', '빾', 'ꖶ', 'ꃋ', '阧', '詌', '遯', '肴', '밆', '뼠', 'ꖵ', 'ꇚ', '阳', '詈', '遺', '能', '벛', '뼪', 'ꖖ', 'ꇰ', 'ጋ', 'ፗ', 'Ꮗ', '㖎', 'ॵ', '\u0A04', 'ႊ', 'ᓺ', '⌖', '㸼', '◑', '㗵', 'ॡ', '\u0A5D', 'Ⴥ', 'ᓶ', '⌓', '㽬', '╒', '㗑', 'ऻ', 'ਝ', 'ႀ', 'ᒝ', '⍀', '㼼', '┖', '㖘', 'ष', '\u0A00', 'Ⴥ', 'ᒯ', '⌑', '㽢', '╲', '㖉', '६', 'ੇ', 'Ⴥ', 'ᒴ', '⌔', '㿪', '╓', '㗇', 'ॼ', 'ਆ', 'ႋ', 'ᒳ', '⌍', '㽤', '╂', '㖔', 'ऩ', '\u0A04', 'ႊ', 'ᓺ', '⌖', '㸼', '╚', '㗕', 'म', 'ਮ', 'ჯ', 'Ꚗ', 'ꚓ', 'ꙛ', '耝', '버', '뿁', 'ꔾ', 'ꅪ', '㼽', '㼸', '㿳', '᧧', '┙', '☵', '㲲', '㢊', '䫴', '䫰', '䨻', '僆', '句', '䥨', '䵑', '倍', '倖', '僝', '厞', '埬', '怀', '簁', '昊', '盀', '䨵', '䤛', '厑', '垹', '恛', '籣', '晓', '盆', '䨳', '䤞', '厐', '埼', '怏', '籥', '晕', '盟', '䨯', '䤊', '厌', '垘', '恱'
            };
            char[] key = new char[] { 'K', 'E', 'Y', '_', 'H', 'E', 'R', 'E' };
            // The cache length bounds every slot index a record may give; an index of 209 or more
            // would throw IndexOutOfRangeException on lookup.
            StringCache = new string[209];
            Key = key;
            fProject.RegisterResolvers();
        }

        /// <summary>
        /// unused1 and unused2 are never read; seed and offset together select the record, and the
        /// same pair always returns the same string.
        /// </summary>
        internal static string DecodeString(byte unused1, int seed, int offset, byte unused2)
        {
            // The same offset with a different seed lands on a different start. The start must
            // leave room for at least three header chars, four with the extension, plus the
            // encoded chars before the table ends.
            int start = offset ^ 312221389 ^ seed;
            char[] table = (char[])StringTable;
            // The slot number is stored in the record itself, so the cache can be checked before
            // any decoding work.
            int cacheIndex = table[start + 2] ^ table[start];
            string[] cache = (string[])StringCache;
            string cached = cache[cacheIndex];
            // A hit returns the string built earlier, so a repeated call costs two table reads and
            // one array read and allocates nothing.
            if (cached != null)
            {
                return cached;
            }

            char[] key = (char[])Key;
            int position = start;
            char mask = table[position];
            // The header is stored masked, and XOR with the record's first char restores it.
            int header = table[position + 1] ^ mask;
            position += 3;
            // Bits 0 to 4 give the low five bits, and bits 6 to 15 are shifted down one place to
            // sit above them, skipping bit 5. For a header of 69: 69 & 31 = 5, (69 & 65472) >> 1 =
            // 32, so length is 37, and bit 5 is clear, so no extension is read.
            int length = header & 31 | (header & 65472) >> 1;
            // Bit 5 marks a long string: the length found so far moves up 15 bits and the unmasked
            // next char is ORed in below it. For example, 2 with an extension of 100 gives 2 << 15
            // | 100 = 65636.
            if ((header & 32) != 0)
            {
                length = length << 15 | table[position++] ^ mask;
            }

            StringBuilder builder = new StringBuilder();
            // i runs from 1 to length, reading from the record's last encoded char back toward its
            // first, so the stored order is the reverse of the result; a length of 0 yields an
            // empty string, which is cached like any other.
            for (int i = 1; i <= length; i++)
            {
                // Each char is unmasked twice: by the record mask and by a key char at index (i +
                // position + 17) modulo the key length. With 8 key chars and position 10, i = 1
                // uses index 28 % 8 = 4, so the same stored char decodes differently at different
                // places.
                builder.Append((char)(mask ^ table[position + length - i] ^ key[(i + position + 17) % key.Length]));
            }

            string result = builder.ToString();
            // Later calls for this record return this same instance from the cache check above.
            cache[cacheIndex] = result;
            return result;
        }

        [SecuritySafeCritical]
        internal static ObjectId GetEmptyObjectId(int key1, char key2)
        {
            // Returns ObjectId.Null whatever the keys are; neither key is read.
            return ObjectId.Null;
        }

        [SecuritySafeCritical]
        internal static int GetStringLength<T0>(T0 text, int key1, int key2) where T0 : class
        {
            // text is cast to string and its Length read only when key1 XOR key2 is 101, for
            // example 100 and 1; any other pair returns 0, the same as an empty string, and a
            // non-string text throws InvalidCastException on the matching path.
            if (((key1 ^ key2) - 101) == 0)
            {
                return ((string)(object)text).Length;
            }
            return 0;
        }

        [SecuritySafeCritical]
        internal static double GetPointX(ref Point3d point, char key1, char key2)
        {
            // A key XOR of 120 returns point.X; any other pair returns a fixed constant, not 0.
            // point is passed by ref but only read.
            if (((key2 ^ key1) - 120) == 0)
            {
                return point.X;
            }
            return 0.647840603189661;
        }

        [SecuritySafeCritical]
        internal static void SetBalonFlags<T0>(T0 balon, bool value, int key1, char key2) where T0 : Braviro.Rebar.Balon
        {
            // The XOR minus 12 picks the property: 0 sets UseDemIsmi, 1 ShowTotal and 2 InUpdate.
            // For example, key1 13 and key2 1 give 12, which is case 0; any other result sets
            // nothing.
            switch ((key2 ^ key1) - 12)
            {
                case 0:
                    ((Braviro.Rebar.Balon)balon).UseDemIsmi = value;
                    break;
                case 1:
                    ((Braviro.Rebar.Balon)balon).ShowTotal = value;
                    break;
                case 2:
                    ((Braviro.Rebar.Balon)balon).InUpdate = value;
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static void SetCellBackColor<T0>(T0 style, Color color, int key1, int key2) where T0 : DataGridViewCellStyle
        {
            // BackColor is set only when the keys XOR to 118; otherwise style is left as it was.
            if (((key2 ^ key1) - 118) == 0)
            {
                style.BackColor = color;
            }
        }

        [SecuritySafeCritical]
        internal static double GetDonatiValue<T0>(T0 donati, int key1, char key2) where T0 : Braviro.Rebar.Donati
        {
            // After subtracting 17, the results 0 to 3 choose AraMin, B6max, B6min and B7max; for
            // example, an XOR of 19 gives 2 and returns B6min. Any other result returns a fixed
            // constant rather than 0.
            switch ((key2 ^ key1) - 17)
            {
                case 0:
                    return ((Braviro.Rebar.Donati)donati).AraMin;
                case 1:
                    return ((Braviro.Rebar.Donati)donati).B6max;
                case 2:
                    return ((Braviro.Rebar.Donati)donati).B6min;
                case 3:
                    return ((Braviro.Rebar.Donati)donati).B7max;
                default:
                    return 0.8071192205165916;
            }
        }

        [SecuritySafeCritical]
        internal static IEnumerator GetObjectIdEnumerator<T0>(T0 collection, short key1, char key2) where T0 : ObjectIdCollection
        {
            // A mismatched pair (XOR not 8) returns null rather than an empty enumerator, so a
            // caller that calls MoveNext on it throws NullReferenceException.
            if (((key1 ^ key2) - 8) == 0)
            {
                return ((ObjectIdCollection)collection).GetEnumerator();
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static PromptResult GetPromptString<T0, T1>(T0 editor, T1 options, char key1, char key2) where T0 : Editor where T1 : PromptStringOptions
        {
            // editor.GetString shows the prompt only when the keys XOR to 51; otherwise nothing is
            // shown and null is returned, which callers must check before reading Status.
            if (((key1 ^ key2) - 51) == 0)
            {
                return editor.GetString((PromptStringOptions)options);
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static TableType GetTableType<T0>(T0 project, char key1, char key2) where T0 : CProject
        {
            // MetTablo is read on an XOR of 91; a mismatch returns the zero value of TableType.
            if (((key1 ^ key2) - 91) == 0)
            {
                return ((CProject)project).MetTablo;
            }
            return default(TableType);
        }

        [SecuritySafeCritical]
        internal static void SetInsertPoint<T0>(T0 block, Point3d point, char key1, int key2) where T0 : Braviro.Acad.Block
        {
            // InsPt is set only when the keys XOR to 49; Point3d is a value type, so the block
            // gets its own copy of point.
            if (((key1 ^ key2) - 49) == 0)
            {
                block.InsPt = point;
            }
        }

        [SecuritySafeCritical]
        internal static string GetStringItem<T0>(T0 collection, int index, short key1, char key2) where T0 : StringCollection
        {
            // index is not checked here; StringCollection's indexer throws
            // ArgumentOutOfRangeException for a bad index, but only on the matching path (XOR
            // 122). A mismatch returns null.
            if (((key1 ^ key2) - 122) == 0)
            {
                return ((StringCollection)collection)[index];
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static bool SetDictionaryString<T0, T1, T2, T3>(T1 database, T2 dictionary, T0 key, T3 value, short key1, short key2) where T0 : class where T1 : Database where T2 : class where T3 : class
        {
            // dictionary, key and value are each cast to string for setDicString; a mismatched
            // pair (XOR not 33) skips the write yet still returns true.
            if (((key1 ^ key2) - 33) == 0)
            {
                return Braviro.Acad.XData.setDicString((Database)database, (string)(object)dictionary, (string)(object)key, (string)(object)value);
            }
            return true;
        }

        [SecuritySafeCritical]
        internal static void ReadDrawing<T0, T1, T2>(T1 database, T0 fileName, FileShare share, bool allowCpConversion, T2 password, short key1, short key2) where T0 : class where T1 : Database where T2 : class
        {
            // ReadDwgFile runs only on an XOR of 9; otherwise database stays as it was and the
            // caller gets no sign that the read was skipped.
            if (((key1 ^ key2) - 9) == 0)
            {
                ((Database)database).ReadDwgFile((string)(object)fileName, share, allowCpConversion, (string)(object)password);
            }
        }

        [SecuritySafeCritical]
        internal static bool IsChecked<T0>(T0 button, char key1, char key2) where T0 : RadioButton
        {
            // Returns Checked when the keys XOR to 98; any other pair returns false, the same as
            // an unchecked button.
            if (((key1 ^ key2) - 98) == 0)
            {
                return button.Checked;
            }
            return false;
        }

        [SecuritySafeCritical]
        internal static CellBorders GetCellBorders<T0>(T0 range, int key1, short key2) where T0 : CellRange
        {
            // Reads Borders on an XOR of 52 and returns null for any other pair.
            if (((key2 ^ key1) - 52) == 0)
            {
                return ((CellRange)range).Borders;
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static PromptEntityResult GetEntityResult<T0, T1>(T1 editor, T0 options, int key1, short key2) where T0 : PromptEntityOptions where T1 : Editor
        {
            // GetEntity prompts the user only when the keys XOR to 23; otherwise null is returned
            // without a prompt, as in GetPromptString.
            if (((key1 ^ key2) - 23) == 0)
            {
                return editor.GetEntity((PromptEntityOptions)options);
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static void SetIntegerLimits<T0>(T0 options, int limit, short key1, char key2) where T0 : PromptIntegerOptions
        {
            // The XOR minus 74 picks the limit: 0 sets LowerLimit and 1 sets UpperLimit, so
            // setting both takes two calls whose keys XOR to 74 and 75.
            switch ((key1 ^ key2) - 74)
            {
                case 0:
                    ((PromptIntegerOptions)options).LowerLimit = limit;
                    break;
                case 1:
                    ((PromptIntegerOptions)options).UpperLimit = limit;
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static void ClearCollection<T0>(T0 collection, char key1, short key2) where T0 : DBObjectCollection
        {
            // Clear runs only when the keys XOR to 30; otherwise the collection keeps its items.
            if (((key1 ^ key2) - 30) == 0)
            {
                collection.Clear();
            }
        }

        [SecuritySafeCritical]
        internal static double GetSine(double angle, short key1, char key2)
        {
            // Math.Sin takes radians; a mismatched pair returns the input angle itself rather than
            // its sine.
            if (((key2 ^ key1) - 107) == 0)
            {
                return Math.Sin(angle);
            }
            return angle;
        }

        [SecuritySafeCritical]
        internal static void SetProjectIndices<T0>(T0 project, int value, int key1, short key2) where T0 : CProject
        {
            // After subtracting 7, the results 0 to 3 set BetonIdx, KolCelIdx, AderU and AderG;
            // for example, an XOR of 9 gives 2 and sets AderU. Other results set nothing.
            switch ((key2 ^ key1) - 7)
            {
                case 0:
                    ((CProject)project).BetonIdx = value;
                    break;
                case 1:
                    ((CProject)project).KolCelIdx = value;
                    break;
                case 2:
                    ((CProject)project).AderU = value;
                    break;
                case 3:
                    ((CProject)project).AderG = value;
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static void SetToolTipBackColor<T0>(T0 toolTip, Color color, int key1, short key2) where T0 : ToolTip
        {
            // BackColor is set only when the keys XOR to 102; otherwise toolTip is left unchanged.
            if (((key2 ^ key1) - 102) == 0)
            {
                toolTip.BackColor = color;
            }
        }

        [SecuritySafeCritical]
        internal static Vector3d ScaleVector(Vector3d vector, double factor, int key1, short key2)
        {
            // The keys must XOR to 1. For vector (1,2,0) and factor 3, a match gives (3,6,0) and a
            // mismatch returns (1,2,0) unchanged.
            if (((key2 ^ key1) - 1) == 0)
            {
                return vector * factor;
            }
            return vector;
        }

        [SecuritySafeCritical]
        internal static Point3d OffsetPoint(Point3d point, Vector3d offset, short key1, int key2)
        {
            // A mismatch returns the origin (0,0,0), not point. For example, point (5,0,0) plus
            // offset (1,1,0) gives (6,1,0) only when the keys XOR to 58.
            if (((key2 ^ key1) - 58) == 0)
            {
                return point + offset;
            }
            return new Point3d();
        }

        /// <summary>
        /// Holds a components container and 25 picture boxes as plain fields with no logic of their
        /// own; the constructor assigns nothing, so each field stays null until it is set.
        /// </summary>
        internal sealed class ButtonIcons
        {
            internal IContainer Components;
            internal PictureBox IconBox01;
            internal PictureBox IconBox02;
            internal PictureBox IconBox03;
            internal PictureBox IconBox04;
            internal PictureBox IconBox05;
            internal PictureBox IconBox06;
            internal PictureBox IconBox07;
            internal PictureBox IconBox08;
            internal PictureBox IconBox09;
            internal PictureBox IconBox10;
            internal PictureBox IconBox11;
            internal PictureBox IconBox12;
            internal PictureBox IconBox13;
            internal PictureBox IconBox14;
            internal PictureBox IconBox15;
            internal PictureBox IconBox16;
            internal PictureBox IconBox17;
            internal PictureBox IconBox18;
            internal PictureBox IconBox19;
            internal PictureBox IconBox20;
            internal PictureBox IconBox21;
            internal PictureBox IconBox22;
            internal PictureBox IconBox23;
            internal PictureBox IconBox24;
            internal PictureBox IconBox25;

            internal ButtonIcons()
            {
            }
        }
    }
}
