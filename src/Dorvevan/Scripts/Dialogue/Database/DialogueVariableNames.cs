namespace Vellezo.Dorvevan.Dialogue.Database
{
    /// <summary>
    /// Names of the dialogue database's variables that the game reads and writes.
    /// </summary>
    public static class DialogueVariableNames
    {
        public const string CurrentCampaign = "CurrentCampaign";
        public const string HelpStressHighlighted = "HelpStressHighlighted";
        public const string SurvivedCarthagoNova = "SurvivedCarthagoNova";
        public const string WonWrestle = "WonWrestle";
        public const string WonRace = "WonRace";
        public const string WonJavelin = "WonJavelin";
        public const string TipsShown = "TipsShown";
    }
}
