using Lanravex.Assets.Texts.Core;
using Lanravex.Data.Core;
using UnityEngine;
using UnityEngine.UI;

namespace Lanravex.Assets.Texts.Components
{
    /// <summary>
    /// Shows one of its keys' texts, the first on waking, the next one chosen by its series.
    /// </summary>
    [RequireComponent(typeof(Text))]
    public class SeriesText : MonoBehaviour
    {
        public string[] keys;
        public SeriesType seriesType;

        private Series series;
        private int index;

        private void Awake()
        {
            series = SeriesFactory.Create(seriesType);
            LanguageCache.LanguageChanged += Refresh;
            Next();
        }

        private void OnDestroy()
        {
            LanguageCache.LanguageChanged -= Refresh;
        }

        public void Next()
        {
            index = series.Next(keys.Length);
            Refresh();
        }

        private void Refresh()
        {
            GetComponent<Text>().text = LanguageCache.GetText(keys[index]);
        }
    }
}
