namespace LANTAVO.Tekniker
{
    /// <summary>
    /// Messages of the module whose texts are not in the tree (the first commit's
    /// GlobalState.Messages.InvalidInput() and GlobalState.Ⴅ.ႷႣ()): each is its name, as
    /// Braviro.Const2's are.
    /// </summary>
    internal static class TeknikerTexts
    {
        internal const string InvalidInput = "InvalidInput", ႷႣ = "ႷႣ";
    }
}
