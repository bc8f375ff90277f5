/*
 * Computes a score by multiplying the value of GetCurrentCampaign by 100; for example, 3 gives
 * 300.
 */
using Vellezo.Dorvevan;
using Vellezo.Dorvevan.Dialogue.Database;

namespace Vellezo.Dorvevan.Characters.Campaign
{
    public class CampaignHandler
    {
        private const int RETIREMENT_MULTIPLIER = 100;


        public CampaignHandler()
        {
        }


        public int CampaignScore()
        {
			return new DialogueDataReader().GetCurrentCampaign() * RETIREMENT_MULTIPLIER;
        }
    }
}
