using Vellezo.Dorvevan.HallOfFame.Exceptions;
using Vellezo.Dorvevan.Management.Persistence.Data;
using Vellezo.Dorvevan.Management.Persistence.Serializers;
using System.Collections.Generic;
using System.Linq;

namespace Vellezo.Dorvevan.HallOfFame
{
    public class HallOfFameProducer
    {
        private IHallOfFameSerializer hofSerializer;

        /// <summary>
        /// Initializes a new instance of HallOfFameProducer
        /// </summary>
        /// <param name="hofSerializer">The serializer the concrete implementation of how the hall of fame should be saved</param>
        public HallOfFameProducer(IHallOfFameSerializer hofSerializer)
        {
            this.hofSerializer = hofSerializer;
        }

        /// <summary>
        /// Adds an entry to the Hall of Fame, if conditions are met
        /// </summary>
        /// <param name="hofCandidate">A HallOfFameEntry to the candidate to enter the Hall of Fame</param>
        /// <exception cref="ExistingEntryException">If an equal entry already exists</exception>
        /// <returns>True if it sucessfully added to the Hall of Fame, False if it could not (in case a score below all others in case the hall of fame is full yet the entry is valid)</returns>
        public bool AddEntryIfQualify(HallOfFameEntry hofCandidate)
        {
            HallOfFameList hofContents = hofSerializer.GetCurrentHallOfFame();

            // With no stored hall of fame, the candidate becomes the sole entry without duplicate
            // or size checks.
            if (hofContents == null)
            {
                List<HallOfFameEntry> initialEntriesList = new List<HallOfFameEntry>
                {
                    hofCandidate
                };
                hofSerializer.WriteHallOfFame(new HallOfFameList(initialEntriesList));
                return true;
            }

            // Entries with a null or empty Scrt skip the duplicate check.
            if (!string.IsNullOrEmpty(hofCandidate.Scrt))
            {
                if (hofContents.Entries.Any(e => e.Scrt == hofCandidate.Scrt))
                {
                    throw new ExistingEntryException("This entry already exists");
                }
            }

            // Below the limit every candidate is added, whatever its score.
            if (hofContents.Entries.Count < hofSerializer.SizeLimit)
            {
                hofContents.Entries.Add(hofCandidate);
                hofContents.Entries = OrderEntries(hofContents.Entries);

                hofSerializer.WriteHallOfFame(hofContents);

                return true;
            }

            // Reached only when the list is full.
            int min = hofContents.Entries.Min(entry => entry.Score);

            // Strictly greater, so a tie with the lowest score is rejected. Example: with limit 3
            // and scores 50, 40, 30, a 35 enters and the 30 drops, while a 30 is refused.
            if (hofCandidate.Score > min)
            {
                hofContents.Entries.Add(hofCandidate);
                hofContents.Entries = OrderEntries(hofContents.Entries);

                // After ordering, the last entry is the lowest; among equal scores it is the one
                // with the latest timestamp.
                hofContents.Entries.Remove(hofContents.Entries.LastOrDefault());

                hofSerializer.WriteHallOfFame(hofContents);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Orders the hall of fame entries by score, descending and then timestamp.
        /// </summary>
        /// <param name="hofEntries">The hall of fame entries.</param>
        /// <returns>A new list, with all the same elements, but ordered by score descending and then timestamp.</returns>
        private List<HallOfFameEntry> OrderEntries(List<HallOfFameEntry> hofEntries)
        {
            // Returns a new list; timestamps break ties, earlier first.
            return hofEntries.OrderByDescending(entry => entry.Score).ThenBy(entry => entry.Timestamp).ToList();
        }
    }
}
