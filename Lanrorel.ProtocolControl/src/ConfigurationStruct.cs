/*
 * Abstract base that lets callers read and write configuration fields by name.
 */
namespace Lanrorel.ProtocolControl
{
    public abstract class ConfigurationStruct
    {
        public abstract object GetConfigValue(string field);

        public abstract void SetConfigValue(string field, object value);
    }
}
