/*
 * Groups the player's three opinions, of comrades, superior and commander, and can refresh them
 * all from saved data.
 */
using Vellezo.Dorvevan.Management.Persistence.Data;

namespace Vellezo.Dorvevan.Characters.Relationships
{

    public class Opinions
    {
        private Opinion comrades;
        private Opinion superior;
        private Opinion commander;

        public Opinions(Opinion comrades, Opinion superior, Opinion commander)
        {
            this.Comrades = comrades;
            this.Superior = superior;
            this.Commander = commander;
        }

        public Opinion Comrades { get => this.comrades; set => this.comrades = value; }
        public Opinion Superior { get => this.superior; set => this.superior = value; }
        public Opinion Commander { get => this.commander; set => this.commander = value; }

        /// <summary>
        /// Overwrites the existing Opinion objects in place instead of swapping them, so handlers
        /// subscribed to their OpinionChanged events stay attached; each of the three must be
        /// non-null.
        /// </summary>
        public void OverrideOpinions(SavedOpinions savedOpinions)
        {
            this.comrades.OverrideOpinion(savedOpinions.Comrades);
            this.superior.OverrideOpinion(savedOpinions.Superior);
            this.commander.OverrideOpinion(savedOpinions.Commander);
        }

    }

}
