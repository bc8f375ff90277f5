    namespace Vellezo.Dorvevan.Rng 
    {
        /// <summary>
        /// Locator for the random generator provider.
        /// </summary>
        public static class RandomLocator 
        {
            /// <summary>
            /// This is null until ProvideRandomGenerator is first called.
            /// </summary>
            private static IRandom currentRandomGenerator;
            
            /// <summary>
            /// Return the current random number generator.
            /// </summary>
            public static IRandom RandomGenerator { 
                get {
                    return currentRandomGenerator;
                }
            }

            /// <summary>
            /// Provide a random number generator.
            /// </summary>
            public static void ProvideRandomGenerator(IRandom random) {
                // Each call replaces the generator for every later read of RandomGenerator.
                currentRandomGenerator = random;
            }
        }
    }
