// Stand-in for I2 Localization: keeps named parameters for the Localize on the same object.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace I2.Loc
{
    public class LocalizationParamsManager : MonoBehaviour
    {
        [Serializable]
        private struct Parameter
        {
            public string Name;
            public string Value;
        }

        // Kept in the order the parameters were first set.
        [SerializeField] private List<Parameter> parameters = new List<Parameter>();

        public void SetParameterValue(string ParamName, string ParamValue, bool localize = true)
        {
            var parameter = new Parameter { Name = ParamName, Value = ParamValue };
            var index = parameters.FindIndex(p => p.Name == ParamName);

            if (index < 0)
            {
                parameters.Add(parameter);
            }
            else
            {
                parameters[index] = parameter;
            }

            if (localize)
            {
                var localizeComponent = GetComponent<Localize>();
                if (localizeComponent != null && localizeComponent.HasTerm)
                {
                    localizeComponent.OnLocalize();
                }
            }
        }

        /// <summary>
        /// Gives " name=value" for each parameter, for Localize to append to the term; real I2
        /// Localization instead puts each value in place of {[name]} in the translated text.
        /// </summary>
        internal string GetParametersText()
        {
            var builder = new StringBuilder();
            foreach (var parameter in parameters)
            {
                builder.Append(' ').Append(parameter.Name).Append('=').Append(parameter.Value);
            }

            return builder.ToString();
        }
    }
}
