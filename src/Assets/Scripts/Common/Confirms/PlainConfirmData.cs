/*
 * IConfirmData built in code, not as an asset. It holds a question key and a stop option name in
 * memory and never changes them after construction.
 */
namespace Vellezo.Dorvevan.Common.Confirms
{
    public class PlainConfirmData : IConfirmData
    {
        private string questionLocKey;
        private string stopShowingOptionName;

        public PlainConfirmData(string questionLocKey, string stopShowingOptionName)
        {
            Initialize(questionLocKey, stopShowingOptionName);
        }

        /// <summary>
        /// Uses an empty stop option name, which PrefConfirmOptionWrapper ignores, so a confirm
        /// built this way cannot be switched off.
        /// </summary>
        public PlainConfirmData(string questionLocKey)
        {
            Initialize(questionLocKey, string.Empty);
        }

        public string QuestionLocKey
        {
            get
            {
                return this.questionLocKey;
            }
        }

        public string StopShowingOptionName
        {
            get
            {
                return this.stopShowingOptionName;
            }
        }

        private void Initialize(string questionLocKey, string stopShowingOptionName)
        {
            this.questionLocKey = questionLocKey;
            this.stopShowingOptionName = stopShowingOptionName;
        }
    }
}
