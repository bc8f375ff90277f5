namespace Vellezo.Dorvevan.Equipment {
    public static class ItemUtils {
        public static float CombinePriceMultiplier(float currentMultiplier, float additionalMultiplier) {
            //assuming that multiplier of 1 (i.e. no increase/decrease) is neutral
            float deltaMultiplier = additionalMultiplier - 1f;
            // Deltas from 1 are added, not multiplied, so 1.2 and then 0.9 gives 1.1 rather than
            // 1.08.
            return currentMultiplier += deltaMultiplier;
        }
    }
}
