/*
 * Produces a new GUID string that no entry in the current hall of fame already holds as its Scrt.
 */
using System;
using System.Linq;

using Vellezo.Dorvevan.Management.Persistence.Serializers;

namespace Vellezo.Dorvevan.Characters
{

    public class ScrtMaker : IScrtMaker
    {
        private HallOfFameSerializer hofSerializer;

        public ScrtMaker(HallOfFameSerializer hofSerializer)
        {
            this.hofSerializer = hofSerializer;
        }

        public string GenerateScrt()
        {
            string newScrt;
            var currHof = this.hofSerializer.GetCurrentHallOfFame();
            do
            {
                newScrt = Guid.NewGuid().ToString();
            }
            while(currHof != null && currHof.Entries.Any(e => e.Scrt == newScrt));
            return newScrt;
        }

    }

}
