namespace Vellezo.Dorvevan.Characters.Generators
{
	/// <summary>
	/// Kind of attributes that are easier to raise when rolling a new character
	/// </summary>
	public enum AttributeEmphasis
	{
		Balanced,
		Physical,
		Mental
	}
}
