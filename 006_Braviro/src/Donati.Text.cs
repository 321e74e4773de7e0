// The bar's text properties, stored on the native object.
namespace Braviro.Rebar
{
    public partial class Donati
    {
        public unsafe string PozType { get { return Module1.kv(GetImpObj()); } set { Module1.ku(GetImpObj(), value); } }
    }
}
