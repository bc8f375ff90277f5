namespace Vellezo.Dorvevan.Management.Persistence.Serializers
{
    /// <summary>
    /// A convenient converter that works when the read data object can be directly cast to the target class to convert.
    /// </summary>
    public class SimpleReadDataConverter : IReadDataConverter
    {
        private object readData;

        public SimpleReadDataConverter(object readData)
        {
            this.readData = readData;
        }

        /// <summary>
        /// A direct cast throws if the stored object is not a T. A null object gives null for
        /// reference types.
        /// </summary>
        public T ConvertData<T>()
        {
            return (T)readData;
        }
    }
}
