// Stand-in for I2 Localization: there is no translation data, so the term itself is the text, followed
// by the parameters of the LocalizationParamsManager on the same object.
using TMPro;
using UnityEngine;

namespace I2.Loc
{
    public class Localize : MonoBehaviour
    {
        [SerializeField] private string term;

        internal bool HasTerm => !string.IsNullOrEmpty(term);

        public void SetTerm(string primary)
        {
            term = primary;
            OnLocalize();
        }

        private void OnEnable()
        {
            // A term set in the scene is shown once the object is active.
            if (HasTerm)
            {
                OnLocalize();
            }
        }

        internal void OnLocalize()
        {
            var target = GetComponent<TextMeshProUGUI>();
            if (target == null)
            {
                return;
            }

            var paramsManager = GetComponent<LocalizationParamsManager>();
            target.text = paramsManager == null ? term : term + paramsManager.GetParametersText();
        }
    }
}
