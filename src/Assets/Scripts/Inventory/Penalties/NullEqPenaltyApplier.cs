/*
 * A penalty applier with no state that reports zero for both awareness and quickness, whatever is
 * worn.
 */
namespace Vellezo.Dorvevan.Inventory.Penalties
{
    internal class NullEqPenaltyApplier :
        IEqPenaltyApplier
    {        
        public NullEqPenaltyApplier()
        {
        }

        public int AwarenessPenalty
        {
            get
            {
                return 0;
            }
        }

        public int QuicknessPenalty
        {
            get
            {
                return 0;
            }
        }



    }


}
