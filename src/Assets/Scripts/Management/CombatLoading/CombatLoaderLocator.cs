namespace Vellezo.Dorvevan.Management.CombatLoading
{
    /// <summary>
    /// Static locator. CombatLoader is null until ProvideCombatLoader runs, which GameInitializer
    /// does in Awake. A later call replaces the previous loader.
    /// </summary>
    public static class CombatLoaderLocator
    {
        private static ICombatLoader currentCombatLoader;

        /// <summary>
        /// This is used by the combat trigger. The combat trigger expects a command that looks like this:
        /// 
        /// CombatLoaderLocator.ProvideCombatLoader(DORVEVAN.Management.CombatLoaderLocator.CombatLoader)
        /// -- some other stuff --
        /// DORVEVAN.Management.CombatLoaderLocator.CombatLoader:LoadCombat("math5_1", "storytelling_math_potion")
        /// -- trigger combat here --
        /// </summary>
        public static ICombatLoader CombatLoader
        {
            get { return currentCombatLoader; }
        }

        public static void ProvideCombatLoader(ICombatLoader combatLoader)
        {
            currentCombatLoader = combatLoader;
        }
    }
}
