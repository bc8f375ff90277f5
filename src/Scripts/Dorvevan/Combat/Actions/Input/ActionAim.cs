/*
 * Records who performs an action and what it aims at. The performer is fixed once by the
 * constructor, while the target character and body part can be set later and start at their
 * default values.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Anatomy;

namespace Vellezo.Dorvevan.Combat.Actions.Input
{
    public class ActionAim
    {
        private ICharacter performer;
        public ICharacter Performer
        {
            get { return performer; }
            // Private, so only the constructor assigns the performer.
            private set
            {
                performer = value;
            }
        }

        private ICharacter target;
        public ICharacter Target
        {
            get
            {
                return target;
            }
            set
            {
                target = value;
            }
        }

        private BodyPartType bpTarget;
        public BodyPartType BpTarget
        {
            get
            {
                return bpTarget;
            }
            set
            {
                bpTarget = value;
            }
        }

        public ActionAim(ICharacter performer)
        {
            Performer = performer;
        }
    }
}
