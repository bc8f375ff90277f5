    using UnityEngine;
    
    namespace Vellezo.Dorvevan.Manual.Tooltips 
    {
        /// <summary>
        /// Attach this to a GameObject representing a group of ITooltipGenerators.
        /// It exposes where the group sends its tooltip output.
        /// </summary>
        public class TooltipGeneratorGroup : MonoBehaviour {
            /// <summary>
            /// The field is declared as the concrete type because Unity does not serialize
            /// interface fields. It is exposed as ITooltipOutput.
            /// </summary>
            [SerializeField]
            private TextTooltipOutput tooltipOutput;

            public ITooltipOutput TooltipOutput {
                get {
                    return this.tooltipOutput;
                }
            }

            void OnValidate() {
            }
        }
    }
