namespace LorriNo
{
	/// <summary>
	/// Unit codes of the stock label measures (the ...BIRIM columns of stoktanim); the values are
	/// the codes 001_SelroTia yuklemeyazdirfrm reads for the same labels.
	/// </summary>
	public enum STOKETIKETIBIRIMLERI
	{
		GRAM = 0,
		CENTIGRAM = -2,
		MILIGRAM = -3,
		KILOGRAM = 3,
		TON = 6,
		MILIMETRE = 0,
		CENTIMETRE = -2,
		METRE = -3,
		KILOMETRE = 3
	}
}
