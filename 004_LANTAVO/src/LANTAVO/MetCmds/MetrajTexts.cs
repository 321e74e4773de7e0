using LANTAVO.Main;
using StringTableReader = MetrajCommandHelpers.AcadOperations.StringTableReader;

namespace LANTAVO.MetCmds
{
    /// <summary>
    /// The interface language of the quantity commands and the texts the tree has under no other
    /// name (the first commit's GL.Session, GL.Labels, GL.localis and four GL messages).
    /// </summary>
    internal static class MetrajTexts
    {
        /// <summary>The menu and dialog texts of the interface language: the product's own (Turkish) until DP_EN.</summary>
        internal static ResourceBase Session = new LabelResources();

        /// <summary>The interface language becomes the one named: English for the name DP_EN gives, else Turkish.</summary>
        internal static void ChangeLanguage(string language)
        {
            Session = language == StringTableReader.GetCachedString(5, 1265350300, null) ? (ResourceBase)new EnglishSettings() : new LabelResources();
        }

        /// <summary>A numbered caption of the maker's localisation; its texts are not in the tree, so the token of its number.</summary>
        internal static string getCaption(int id) { return "$" + id; }

        // Messages whose texts are not in the tree: each is its name, as Braviro.Const2's are.
        internal const string IptalBu = "IptalBu", BununulEr = "BununulEr", NoFreeIndex = "NoFreeIndex", GruplaUyari = "GruplaUyari";
    }
}
