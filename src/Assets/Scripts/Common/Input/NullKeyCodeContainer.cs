/*
 * Binding with no key: it never reports a press or release, its name is empty, and renaming has no
 * effect.
 */
namespace Vellezo.Dorvevan.Common.Input
{ // Null object pattern use for default cases
    public class NullKeyCodeContainer : IKeyCodeContainer
    {
        public string GetKeyName()
        {
            return string.Empty;
        }

        public void SetKeyName(string keyName)
        {
        }

        public bool IsKeyDown()
        {
            return false;
        }

        public bool IsKeyUp()
        {
            return false;
        }
    }
}
