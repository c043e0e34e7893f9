// Stand-in for the Unity engine: Animator; it records the requested state and parameters (no animation).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private string m_CurrentState;
        private readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();

        public void Play(string stateName)
        {
            m_CurrentState = stateName;
        }

        public void SetBool(string name, bool value)
        {
            m_Bools[name] = value;
        }
    }
}
