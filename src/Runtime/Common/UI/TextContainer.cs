/*
 * Instantiates one copy of a Text prefab per message as a child of this object. It keeps the
 * copies in a list, so Clear destroys exactly the ones it created and then empties the list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Common.UI
{
    /// <summary>
    /// Holds a list of Text elements, one for each message added.
    /// </summary>
    public class TextContainer : MonoBehaviour
    {
        private readonly List<Text> texts = new List<Text>();

        public void AddMessage(Text txtMessagePrefab, string message)
        {
            // Passing false places the copy relative to this parent rather than keeping its world
            // position.
            Text txtMessage = Instantiate(txtMessagePrefab, transform, false);
            txtMessage.text = message;
            texts.Add(txtMessage);
        }

        public void Clear()
        {
            foreach (Text text in texts)
            {
                Destroy(text.gameObject);
            }
            texts.Clear();
        }
    }
}
