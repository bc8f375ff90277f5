namespace Vellezo.Dorvevan.Lull.Shop
{
    /// <summary>
    /// Raises the base price of an item to the price asked in the shop
    /// </summary>
    public interface IPriceInflater
    {
        int InflatedPrice(int basePrice);
    }
}
