// A plain stand-in for TextMeshPro's text and dropdown, not TextMeshPro itself.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : MonoBehaviour
    {
        public string text = "";
    }

    public class TMP_Dropdown : MonoBehaviour
    {
        public class OptionData
        {
            public string text;
        }

        public List<OptionData> options = new List<OptionData>();
        public int value;

        public void ClearOptions() => options.Clear();

        public void AddOptions(List<string> options) => this.options.AddRange(options.Select(text => new OptionData { text = text }));

        // Nothing is drawn: the caption is options[value], read when the screen is printed.
        public void RefreshShownValue() { }
    }
}
