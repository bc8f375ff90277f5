namespace Vellezo.Dorvevan.Characters.Skills
{
    public interface ISkillsInitializer
    {
        int ShortSword { get; }
        int Javelin { get; }
        int Shield { get; }

        // Skills that only non-player characters keep on their own (the player's derive from the short sword, so a player's saved skills don't hold them)
        int LongSword => 0;
        int Polearm => 0;
        int AxeMace => 0;
        int Unarmed => 0;
    }
}
