namespace Vellezo.Dorvevan.Equipment.Quality
{
    public interface IQualityApplier
    {
        int ApplyQuality(int featureValue, int qualityLevel);
        float ApplyQuality(float featureValue, int qualityLevel);
    }
}
