namespace Vellezo.Dorvevan.Utils
{
    /// <summary>
    /// A value with its weight in a random choice.
    /// </summary>
    public class ProportionValue<T>
    {
        public ProportionValue(float proportion, T value)
        {
            Proportion = proportion;
            Value = value;
        }

        public float Proportion { get; }

        public T Value { get; }
    }
}
