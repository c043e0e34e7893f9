// Stand-in for Firebase Remote Config (legacy API): one remote value.
namespace Firebase.RemoteConfig
{
    public struct ConfigValue
    {
        public ConfigValue(string stringValue)
        {
            StringValue = stringValue;
        }

        public string StringValue { get; }
    }
}
