/*
 * Declares integer constants numbered in steps of one from zero, closing with Max as the next free
 * number, so the values form one contiguous range.
 */
namespace LANTAVO.Main
{
	public static partial class LayName
	{
		/// <summary>
		/// Numbering starts here at zero with no gaps, which lets Max act as the count.
		/// </summary>
		public const int Aks = 0;

		public const int AksLbl = 1;

		public const int Kiris = 2;

		public const int KirisTxt = 3;

		public const int KirisSecHid = 4;

		public const int Donati = 5;

		public const int DonatiInce = 6;

		public const int DonatiTnm = 7;

		public const int DonatiPozTxt = 8;

		public const int DonatiBukum = 9;

		public const int DonatiPozNo = 10;

		public const int DonatiGorunus = 11;

		public const int PozLbl = 12;

		public const int Dim = 13;

		public const int MetTablo = 14;

		public const int AralikOk = 15;

		public const int KesitBlok = 16;

		public const int KesitTxt = 17;

		public const int Kesik = 18;

		public const int KotBlok = 19;

		public const int MetDemir = 20;

		public const int Res1 = 21;

		public const int DonatiCizgi = 22;

		public const int KolonTxt = 23;

		public const int Kolon = 24;

		public const int GreyOut = 25;

		/// <summary>
		/// Max is 26, one past GreyOut (25), so it is an exclusive upper bound for the values
		/// above; a constant added here needs Max raised to stay one past it.
		/// </summary>
		public const int Max = 26;
	}
}
