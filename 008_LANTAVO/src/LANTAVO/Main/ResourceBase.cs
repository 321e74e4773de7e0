/*
 * Declares string and string-array properties that subclasses must supply, plus static helpers
 * that each wrap a small AutoCAD or Braviro call or property access. Each helper loops over an
 * integer step. Each switch case does one action, sets the next step, and a fixed exit case
 * returns. Many next steps are read from shared static arrays (LicenseBase.LicenseBytes,
 * TurkishMessages.BarValues, EnglishMessages.CharBuffer, LayName.CharTable, CDemir.ByteTable)
 * minus a constant, so the route depends on their run-time contents. Two key arguments, XORed and
 * offset by a per-method constant, feed the branch choice. SetDonatiRole and GetBalonPosition also
 * write into arrays that the other helpers read.
 */
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Braviro.Acad;
using Braviro.Rebar;

namespace LANTAVO.Main
{
    public abstract class ResourceBase
    {
        /// <summary>
        /// Virtual so a subclass can replace the name; the base version returns the private
        /// displayName field.
        /// </summary>
        public virtual string DisplayName
        {
            get { return displayName; }
        }

        private readonly string displayName;

        /// <summary>
        /// Subclasses must supply every property from here down; none of the static helpers in this
        /// class read them, so their values matter only to code that uses a ResourceBase instance.
        /// </summary>
        public abstract string[] METBAL { get; }

        public abstract string[] METTABLOS { get; }

        public abstract string[] METLANG { get; }

        public abstract string[] UNTNAMES { get; }

        public abstract string[] UNTSHORT { get; }

        public abstract string PASPAY { get; }

        public abstract string TAMBOY { get; }

        public abstract string RNDRAD { get; }

        public abstract string MINGON { get; }

        public abstract string LBTEXT { get; }

        public abstract string[] PROPNAMES { get; }

        public abstract string[] OBJPROPS { get; }

        public abstract string RSTDONATI { get; }

        public abstract string RSTLBLPOS { get; }

        public abstract string RSTLENPOS { get; }

        public abstract string RSTISMPOS { get; }

        public abstract string ALGLBLPOS { get; }

        public abstract string RSTBKMPOS { get; }

        public abstract string INSERT { get; }

        public abstract string CHANGE { get; }

        public abstract string BALSCLD { get; }

        public abstract string STILDWG { get; }

        public abstract string UNTLBL { get; }

        public abstract string[] KOLBIR { get; }

        public abstract string SELREP { get; }

        /// <summary>
        /// Dikdörtgenin sol kenarını al
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static int ReadRectangleLeft(ref System.Drawing.Rectangle rect
            , char key1
            , int key2)
        {
            // The result is rect.Left (step 6), the fixed value 13 (step 8), or 0 if neither runs;
            // rect is passed by ref but only read. Step 0 has no case, so the loop starts in
            // default, which zeroes counter and goes to the key check in step 5.
            int left = 0;
            int counter = 0;
            int low, high;
            int step = 0;
            byte[] licenseBytes = LicenseBase.LicenseBytes;
            int[] barValues = TurkishMessages.BarValues;

            while (true)
            {
                switch (step)
                {
                    // Step 1 always ends the loop: 955 - 272 * 5 is 955 - 1360 = -405, and 4775 >
                    // -405 holds, so step becomes 10 and the current left is returned.
                    case 1:
                        counter++;
                        low = 272;
                        high = 955;
                        step = 4775 > high - low * 5 ? 10 : 4;
                        break;
                    case 2:
                    case 7:
                        step = 1;
                        break;
                    case 3:
                        // Indexing entry 269 requires BarValues to hold at least 270 items, or an
                        // IndexOutOfRangeException is thrown.
                        step = barValues[269] - 2498;
                        break;
                    case 4:
                    case 9:
                        step = 5;
                        break;
                    case 5:
                        // Subtraction binds tighter than XOR, so this tests ((key1 ^ key2) - 31) ^
                        // counter against 0; with counter 0 it holds only when key1 ^ key2 is 31,
                        // for example key1 'A' (65) and key2 94, since 65 ^ 94 = 31.
                        step = ((key1 ^ key2) - 31 ^ counter) == 0
                            ? barValues[69] - 35914
                            : licenseBytes[91] - 199;
                        break;
                    case 6:
                        // Step 6 copies the rectangle's left edge, then passes through step 1,
                        // which returns it.
                        left = rect.Left;
                        step = 1;
                        break;
                    case 8:
                        // Step 8 returns the fixed 13 instead of the rectangle's edge, again by
                        // way of step 1.
                        left = 13;
                        step = 1;
                        break;
                    case 10:
                        return left;
                    default:
                        counter = 0;
                        step = 5;
                        break;
                }
            }
        }

        /// <summary>
        /// Poliçizginin Hat Segmentini Al
        /// </summary>
        /// <param name="Acp2dPoly">Polilçizgi</param>
        /// <param name="SegInd">Segmentin İndeksi</param>
        /// <returns>LineSegment2d</returns>
        [System.Security.SecuritySafeCritical]
        internal static LineSegment2d GetSegmentOfPolyline<T0>(T0 Acp2dPoly, int SegInd
            , char key1
            , short key2) where T0
            : Polyline
        {
            // Step 9 falls to default, which resets counter and jumps to the key check in step 3;
            // line stays null unless step 11 runs, and step 4 can clear it again.
            LineSegment2d line = null;
            int sum = 0;
            int counter = 0;
            int step = 9;
            char[] layChars = LayName.CharTable;
            char[] charBuffer = EnglishMessages.CharBuffer;
            byte[] licenseBytes = LicenseBase.LicenseBytes;

            while (true)
            {
                switch (step)
                {
                    case 0:
                        // Step 0 adds key1 once more, which can flip the parity that step 8 tests.
                        sum = key1 + sum;
                        step = 8;
                        break;
                    case 1:
                    case 7:
                        return line;
                    case 3:
                        // With counter 0 the segment is fetched only when key1 ^ key2 equals 39;
                        // otherwise the next step comes from entry 86 of LayName.CharTable.
                        step = ((key2 ^ key1) - 39 ^ counter) == 0
                            ? 11
                            : layChars[86] - 31602;
                        break;
                    case 4:
                        line = null;
                        step = 10;
                        break;
                    case 5:
                        step = licenseBytes[108] - 128;
                        break;
                    case 8:
                        step = sum % 2 != 0
                            ? licenseBytes[60] - 166
                            : charBuffer[249] - 16796;
                        break;
                    case 10:
                        counter++;
                        // sum becomes key1 * key1 + key1 = key1 * (key1 + 1), a product of
                        // consecutive integers and so even, and wrapping in the default unchecked
                        // context keeps that parity; for key1 = 3 it is 9 + 3 = 12. Step 8 reached
                        // from here therefore always takes the CharBuffer[249] branch.
                        sum = key1 * key1;
                        sum = key1 + sum;
                        step = 8;
                        break;
                    case 11:
                        // SegInd is passed through unchanged; step 10 then counts the pass and
                        // recomputes sum before the parity branch.
                        line = Acp2dPoly.GetLineSegment2dAt(SegInd);
                        step = 10;
                        break;
                    default:
                        counter = 0;
                        step = 3;
                        break;
                }
            }
        }

        /// <summary>
        /// Donatının rolünü ayarla
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SetDonatiRole<T0>(T0 Dnt
            , uint role, short key1
            , char key2) where T0 : Donati
        {
            // The whole path can be traced: step 1 falls to default (counter 0, step 4), and step
            // 4 masks the shared byte and checks the keys. Then either step 5 assigns Dnt.StrRole
            // and returns via step 7, or step 8 leads to step 0, which returns via step 7 without
            // assigning.
            int counter = 0;
            int low, high;
            int step = 1;
            int[] barValues = TurkishMessages.BarValues;

            while (true)
            {
                switch (step)
                {
                    case 0:
                        counter++;
                        low = 161;
                        high = 457;
                        // 161 * 3 = 483 and 457 - 483 = -26, so 1371 > -26 holds and the step is
                        // always 7; the BarValues[269] branch never runs. Steps 5 and 9 repeat
                        // this same test.
                        step = 1371 > high - low * 3 ? 7 : barValues[269] - 2501;
                        break;
                    case 2:
                        step = 4;
                        break;
                    case 4:
                        // Runs on every call, whether or not the role is set. ANDing with key1 &
                        // 0x5F can only clear bits, keeping at most those of 0x5F, so repeated
                        // calls never restore a cleared bit; with key1 0x4B the entry keeps only
                        // bits also in 0x4B.
                        CDemir.ByteTable[108] = (byte)(CDemir.ByteTable[108] & key1 & 0x5F);
                        // With counter 0 the role is written only when key1 ^ key2 equals 0x4B
                        // (75); any other pair skips the assignment.
                        step = ((key1 ^ key2) - 0x4B ^ counter) == 0 ? 5 : 8;
                        break;
                    case 5:
                    case 6:
                        Dnt.StrRole = role;
                        counter++;
                        low = 161;
                        high = 457;
                        step = 1371 > high - low * 3 ? 7 : barValues[269] - 2501;
                        break;
                    case 7:
                        return;
                    case 8:
                        step = 0;
                        break;
                    case 9:
                        low = 161;
                        high = 457;
                        step = 1371 > high - low * 3 ? 7 : barValues[269] - 2501;
                        break;
                    default:
                        counter = 0;
                        step = 4;
                        break;
                }
            }
        }

        /// <summary>
        /// Returns sec (step 5), the result of Pick.selXdataString (step 6), or false if neither
        /// runs. rlated is passed by ref, so the called method can replace the collection the
        /// caller holds. Step 0 falls to default, which zeroes counter and goes to the key check in
        /// step 7.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static bool TrySelectXdata<T0, T1>(T1 Ent0
            , T0 Ent1, bool sec
            , ref ObjectIdCollection rlated
            , int key1, char key2)
            where T0
            : class
            where T1
            : class
        {
            bool selected = false;
            int counter = 0;
            int low, high;
            int step = 0;
            int[] barValues = TurkishMessages.BarValues;
            byte[] demirBytes = CDemir.ByteTable;
            char[] layChars = LayName.CharTable;
            char[] charBuffer = EnglishMessages.CharBuffer;

            while (true)
            {
                switch (step)
                {
                    case 1:
                        return selected;
                    case 3:
                        high = 4068;
                        low = 34;
                        // 4068 / 4 - 34 is 1017 - 34 = 983, and 1017 < 983 is false, so this
                        // always moves to step 1 and returns; steps 9 and 10 repeat the test after
                        // counting the pass.
                        step = 1017 < high / 4 - low ? charBuffer[333] - 6183 : 1;
                        break;
                    case 5:
                        selected = sec;
                        step = layChars[244] - 56714;
                        break;
                    case 6:
                        // Both generic arguments are cast to string through object, so a non-null
                        // argument of any other class type throws InvalidCastException here, while
                        // null passes through as a null string.
                        selected =
                          Pick.selXdataString((string) (object) Ent0, (string) (object) Ent1, sec, ref rlated);
                        step = demirBytes[119] - 130;
                        break;
                    case 7:
                        // With counter 0 the first branch is taken only when key1 ^ key2 equals
                        // 0x70 (112); both outcomes read the next step from shared tables.
                        step = ((key1 ^ key2) - 0x70 ^ counter) == 0
                            ? demirBytes[92] - 91
                            : barValues[178] - 7897;
                        break;
                    case 8:
                        step = demirBytes[136] - 44;
                        break;
                    case 9:
                    case 10:
                        counter++;
                        high = 4068;
                        low = 34;
                        step = 1017 < high / 4 - low ? charBuffer[333] - 6183 : 1;
                        break;
                    default:
                        counter = 0;
                        step = 7;
                        break;
                }
            }
        }

        /// <summary>
        /// Entity Elde Etme
        /// </summary>
        /// <param name="prompt"></param>
        /// <param name="tpOpt"></param>
        /// <returns></returns>
        [System.Security.SecuritySafeCritical]
        internal static PromptEntityResult PromptForEntity<T0, T1>(T0 prompt
            , T1 tpOpt, int key1
            , short key2) where T0
            : Editor where T1
            : PromptEntityOptions
        {
            // Starts at step 2, which zeroes counter directly instead of going through default.
            // result stays null unless step 4 runs, and steps 0, 1 and 6 reset it to null before
            // counting another pass.
            PromptEntityResult result = null;
            int counter = 0;
            int low, high;
            int step = 2;
            char[] layChars = LayName.CharTable;
            int[] barValues = TurkishMessages.BarValues;
            byte[] licenseBytes = LicenseBase.LicenseBytes;
            char[] charBuffer = EnglishMessages.CharBuffer;

            while (true)
            {
                switch (step)
                {
                    case 0:
                    case 1:
                    case 6:
                        result = null;
                        step = 10;
                        break;
                    case 2:
                        counter = 0;
                        step = barValues[41] - 63340;
                        break;
                    case 3:
                    case 10:
                        counter++;
                        low = 508;
                        high = 675;
                        // 675 - 508 * 8 is 675 - 4064 = -3389, so the first branch is always taken
                        // and the next step is CharBuffer[147] minus 25277; the LayName branch
                        // never runs.
                        step = 5400 > high - low * 8
                            ? charBuffer[147] - 25277
                            : layChars[52] - 15415;
                        break;
                    case 4:
                        // Editor.GetEntity shows the prompt and waits for a pick; the returned
                        // PromptEntityResult carries a Status, which callers need to check, since
                        // a non-null result alone does not mean an entity was picked.
                        result = prompt.GetEntity(tpOpt);
                        step = layChars[231] - 27587;
                        break;
                    case 5:
                        // With counter 0 a match (key1 ^ key2 equals 0x7C, 124) takes the next
                        // step straight from LicenseBytes[44] with no offset; a mismatch goes to
                        // step 1, which clears result.
                        step = ((key2 ^ key1) - 0x7C ^ counter) == 0
                            ? licenseBytes[44]
                            : 1;
                        break;
                    case 7:
                        step = licenseBytes[163];
                        break;
                    case 8:
                        return result;
                    case 9:
                        step = 5;
                        break;
                    default:
                        step = layChars[0] - 52954;
                        break;
                }
            }
        }

        /// <summary>
        /// Donatının alt değerini al
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static long GetDonatiChild<T0>(T0 Dnt, short key1
            , short key2) where T0
            : Donati
        {
            // Z starts at 0 and is set by one of three steps: Child1 (step 5), Child3 (step 0) or
            // the constant 6 (step 7). Which one runs depends on the key check in step 3 and the
            // table-driven steps around it.
            long Z = 0;
            int counter = 0;
            int low, high;
            int step = 8;
            int[] barValues = TurkishMessages.BarValues;
            byte[] demirBytes = CDemir.ByteTable;
            char[] layChars = LayName.CharTable;
            char[] charBuffer = EnglishMessages.CharBuffer;
            byte[] licenseBytes = LicenseBase.LicenseBytes;

            while (true)
            {
                switch (step)
                {
                    case 0:
                        Z = Dnt.Child3;
                        step = charBuffer[15] - 16468;
                        break;
                    case 1:
                    case 4:
                    case 6:
                        counter++;
                        low = 228;
                        high = 1013;
                        // 1013 - 228 * 3 = 1013 - 684 = 329 and 3039 > 329, so the step always
                        // comes from BarValues[176] and never becomes 12 here.
                        step = 3039 > high - low * 3 ? barValues[176] - 3434 : 12;
                        break;
                    case 2:
                        step = licenseBytes[84] - 203;
                        break;
                    case 3:
                        // Three-way key test with counter 0: key1 ^ key2 of 10 gives 0 and reads
                        // Child1; 11 gives (11 - 10) ^ 0 = 1 and reads Child3; any other value
                        // takes the step from CDemir.ByteTable[117].
                        switch ((key1 ^ key2) - 0x0A ^ counter)
                        {
                            case 0:
                                step = 5;
                                break;
                            case 1:
                                step = 0;
                                break;
                            default:
                                step = demirBytes[117] - 99;
                                break;
                        }
                        break;
                    case 5:
                        Z = Dnt.Child1;
                        step = layChars[146] - 12714;
                        break;
                    case 7:
                        Z = 0x06L;
                        step = layChars[67] - 59459;
                        break;
                    case 10:
                        return Z;
                    case 12:
                        step = 3;
                        break;
                    default:
                        counter = 0;
                        step = barValues[64] - 41094;
                        break;
                }
            }
        }

        /// <summary>
        /// Balonun değerini al
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static uint GetBalonPosition<T0>(T0 Dnt
            , char key1
            , int key2) where T0
            : Balon
        {
            // Step 2 falls to default, which goes straight to the key switch in step 8 with
            // counter 0. Z ends as Dnt.PozNo (step 10), Dnt.BkmSay (step 0) or 0 (steps 1 and 9).
            uint Z = 0;
            int counter = 0;
            int low, high;
            int step = 2;
            char[] layChars = LayName.CharTable;
            int[] barValues = TurkishMessages.BarValues;
            byte[] demirBytes = CDemir.ByteTable;

            while (true)
            {
                switch (step)
                {
                    case 0:
                        Z = Dnt.BkmSay;
                        step = barValues[55] - 56908;
                        break;
                    case 1:
                    case 9:
                        Z = 0U;
                        step = 5;
                        break;
                    case 3:
                    case 5:
                    case 7:
                        // Every pass through steps 3, 5 or 7 rewrites entry 463 of the shared
                        // CharBuffer with its sum with LicenseBytes[135], masked by 204 (binary
                        // 11001100). The stored value is one of the 16 values built from bits 2,
                        // 3, 6 and 7, from 0 to 204.
                        EnglishMessages.CharBuffer[463] = (char)((EnglishMessages.CharBuffer[463] + LicenseBase.LicenseBytes[135]) & 204);
                        counter++;
                        low = 34;
                        high = 272;
                        // 272 - 34 * 4 = 136 and 1088 > 136, so the step always comes from
                        // CDemir.ByteTable[34] and never becomes 4 here.
                        step = 1088 > high - low * 4 ? demirBytes[34] - 121 : 4;
                        break;
                    case 4:
                        step = barValues[280] - 55328;
                        break;
                    case 6:
                        step = 8;
                        break;
                    case 8:
                        // With counter 0, a key XOR of 0x25 gives 0 and 0x26 gives 1, each taking
                        // its step from a table. Every other pair goes to step 9, which sets Z to
                        // 0 and then passes step 5, updating the shared entry.
                        switch ((key2 ^ key1) - 0x25 ^ counter)
                        {
                            case 0:
                                step = layChars[236] - 13953;
                                break;
                            case 1:
                                step = barValues[155] - 12405;
                                break;
                            default:
                                step = 9;
                                break;
                        }
                        break;
                    case 10:
                        Z = Dnt.PozNo;
                        step = 5;
                        break;
                    case 11:
                        return Z;
                    default:
                        counter = 0;
                        step = 8;
                        break;
                }
            }
        }
    }
}
